/*
 * Shows and edits the exam-centre code held by Provider.SinavMerkeziKodu. The box is filled from
 * it when the page opens. Kaydet stores the trimmed text and confirms in lblDurum, and Ana Menü
 * moves to the next page.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace IXVAVAN.Client.Views
{
    /// <summary>
    /// The exam centre's administration: the exam-centre code that every login sends.
    /// </summary>
    public class ViewYonetim : View
    {
        private TextBox txtSinavMerkeziKodu;
        private Label lblDurum;

        public ViewYonetim()
        {
            var panel = AddCenteredPanel(477, 300);
            AddLabel(panel, "lblBaslik", "Sınav Merkezi Kodu", 40, 50, 397, 30);
            txtSinavMerkeziKodu = new TextBox { Name = "txtSinavMerkeziKodu", Font = new Font("Segoe UI", 12F), Location = new Point(40, 90), Width = 397 };
            panel.Controls.Add(txtSinavMerkeziKodu);
            AddLabel(panel, "lblKaydet", "Kaydet", 40, 140, 150, 36, lblKaydet_Click);
            AddLabel(panel, "lblAnaMenu", "Ana Menü", 287, 140, 150, 36, (sender, e) => MainForm.OpenNextPage());
            lblDurum = AddLabel(panel, "lblDurum", "", 40, 195, 397, 30);

            try
            {
                // Only FileNotFoundException is caught; any other failure while reading the code
                // propagates out of the constructor.
                txtSinavMerkeziKodu.Text = Provider.SinavMerkeziKodu;
            }
            catch (FileNotFoundException)
            {
                // Not saved yet: the box stays empty.
            }
        }

        private void lblKaydet_Click(object sender, EventArgs e)
        {
            // Trimmed before saving, so a box holding only spaces saves an empty code.
            Provider.SinavMerkeziKodu = txtSinavMerkeziKodu.Text.Trim();
            lblDurum.Text = "Sınav merkezi kodu kaydedildi.";
        }
    }
}
