/*
 * Builds a centred panel with a keyword box and two clickable labels. Geri returns to the previous
 * page. Giriş sends the trimmed keyword to Provider.LoginForStudent and moves on only if that call
 * doesn't throw.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IXVAVAN.Client.Views
{
    /// <summary>
    /// The candidate signs in with the keyword on the exam entry card.
    /// </summary>
    public class ViewLogin : View
    {
        private TextBox txtKeyword;

        public ViewLogin()
        {
            var panel = AddCenteredPanel(477, 300);
            AddLabel(panel, "lblBaslik", "Aday Anahtar Kelimesi", 40, 50, 397, 30);
            txtKeyword = new TextBox { Name = "txtKeyword", Font = new Font("Segoe UI", 12F), Location = new Point(40, 90), Width = 397 };
            panel.Controls.Add(txtKeyword);
            AddLabel(panel, "lblGeri", "Geri", 40, 140, 150, 36, (sender, e) => MainForm.OpenPrevPage());
            AddLabel(panel, "lblGiris", "Giriş", 287, 140, 150, 36, lblGiris_Click);
        }

        private void lblGiris_Click(object sender, EventArgs e)
        {
            try
            {
                // Trimmed so spaces around a typed or pasted keyword don't make the login fail.
                Provider.LoginForStudent(txtKeyword.Text.Trim());
            }
            catch (Exception ex)
            {
                MainForm.OnError(ex);
                // Without this return, a failed login would still advance to the next page.
                return;
            }
            MainForm.OpenNextPage();
        }
    }
}
