using System.Drawing;
using IXVAVAN.Client.Controls;

namespace IXVAVAN.Client.Views
{
    /// <summary>
    /// The sound test: the candidate records a few words and listens to them before the exam.
    /// </summary>
    public class ViewSesTest : View
    {
        public ViewSesTest()
        {
            var panel = AddCenteredPanel(477, 260);
            AddLabel(panel, "lblBilgi", "Ses testi: kayıt düğmesine basıp birkaç kelime söyleyiniz, kaydı durdurup dinleyiniz. Sesinizi duyuyorsanız devam ediniz.", 18, 20, 440, 90);
            panel.Controls.Add(new SoundRecorder { Name = "soundRecorder", Location = new Point(18, 120), SoundLink = Provider.GetUserPath("sestest.wav") });
            AddLabel(panel, "lblDevam", "Devam", 308, 190, 150, 36, (sender, e) => MainForm.OpenNextPage());
        }
    }
}
