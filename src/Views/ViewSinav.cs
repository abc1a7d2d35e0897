using System;
using System.Drawing;
using System.Windows.Forms;

namespace IXVAVAN.Client.Views
{
    /// <summary>
    /// The exam: the questions one at a time and the time left. It finishes when the candidate
    /// ends it or the time runs out.
    /// </summary>
    public class ViewSinav : View
    {
        private ViewSoru viewSoru;
        private int index;
        private Panel panel;
        private Label lblSoruNo;
        private Label lblKalanSure;
        private DateTime bitis = DateTime.Now.AddMinutes(Provider.CurrentOgrenci.SinavSuresi);
        private Timer timer = new Timer { Interval = 1000 };

        public ViewSinav()
        {
            panel = AddCenteredPanel(820, 680);
            lblSoruNo = AddLabel(panel, "lblSoruNo", "", 10, 0, 200, 30);
            lblKalanSure = AddLabel(panel, "lblKalanSure", "", 560, 0, 250, 30);
            lblKalanSure.TextAlign = ContentAlignment.TopRight;
            AddLabel(panel, "lblOnceki", "Önceki", 10, 630, 150, 36, (sender, e) => showSoru(index - 1));
            AddLabel(panel, "lblSonraki", "Sonraki", 170, 630, 150, 36, (sender, e) => showSoru(index + 1));
            AddLabel(panel, "lblBitir", "Sınavı Bitir", 660, 630, 150, 36, (sender, e) =>
            {
                if (Provider.Confirm("Sınavı bitirmek istediğinize emin misiniz?"))
                    bitir();
            });

            showSoru(0);
            // Shown again once the page is on screen, so that it can take the keyboard (F1).
            Load += (sender, e) => showSoru(index);
            timer.Tick += timer_Tick;
            timer.Enabled = true;
            timer_Tick(null, EventArgs.Empty);
        }

        public ViewSoru GetViewSoru()
        {
            return viewSoru;
        }

        private void showSoru(int i)
        {
            var sorular = Provider.CurrentOgrenci.Sorular;
            if (i < 0 || i >= sorular.Count)
                return;

            Provider.SoundStopAll();
            if (viewSoru != null)
                viewSoru.Dispose();
            // Mono leaves the keyboard nowhere when the focused option is disposed; F1 needs it here.
            Focus();
            index = i;
            viewSoru = new ViewSoru(sorular[i]) { Location = new Point(10, 40) };
            panel.Controls.Add(viewSoru);
            lblSoruNo.Text = "Soru " + (i + 1) + " / " + sorular.Count;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            var kalan = bitis - DateTime.Now;
            if (kalan <= TimeSpan.Zero)
            {
                lblKalanSure.Text = "Kalan Süre: 00:00:00";
                bitir();
            }
            else
                lblKalanSure.Text = "Kalan Süre: " + kalan.ToString(@"hh\:mm\:ss");
        }

        /// <summary>
        /// In preview mode the page stands outside any channel, so finishing closes the window.
        /// </summary>
        private void bitir()
        {
            timer.Enabled = false;
            if (MainForm.CurrentChannel == null)
                MainForm.Close();
            else
                MainForm.OpenNextPage();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
