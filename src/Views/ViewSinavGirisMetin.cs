/*
 * Shows the current candidate's exam name in bold with its description below, and a Devam label
 * that goes to the next page.
 */
using System.Drawing;

namespace IXVAVAN.Client.Views
{
    /// <summary>
    /// The exam's introduction: its name and description.
    /// </summary>
    public class ViewSinavGirisMetin : View
    {
        public ViewSinavGirisMetin()
        {
            var panel = AddCenteredPanel(700, 420);
            AddLabel(panel, "lblSinavName", Provider.CurrentOgrenci.SinavName, 20, 20, 660, 40).Font = new Font("Segoe UI", 16F, FontStyle.Bold);
            AddLabel(panel, "lblSinavDescription", Provider.CurrentOgrenci.SinavDescription, 20, 70, 660, 280);
            AddLabel(panel, "lblDevam", "Devam", 530, 365, 150, 36, (sender, e) => MainForm.OpenNextPage());
        }
    }
}
