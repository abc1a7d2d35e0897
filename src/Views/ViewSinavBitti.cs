using System.Drawing;

namespace IXVAVAN.Client.Views
{
    /// <summary>
    /// The end of the exam: the answers, the recordings among them, are written and zipped.
    /// </summary>
    public class ViewSinavBitti : View
    {
        public ViewSinavBitti()
        {
            Provider.SoundStopAll();
            Provider.WriteCevaplar();
            Provider.ZipCevapFolder(Provider.CurrentOgrenci.Keyword);

            var panel = AddCenteredPanel(477, 220);
            AddLabel(panel, "lblBilgi", "Sınav sona erdi. Cevaplarınız kaydedildi. Teşekkür ederiz.", 40, 50, 397, 60).Font = new Font("Segoe UI", 14F);
            AddLabel(panel, "lblAnaMenu", "Ana Menü", 163, 140, 150, 36, (sender, e) => MainForm.OpenNextPage());
        }
    }
}
