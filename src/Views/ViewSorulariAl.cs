/*
 * Starts a BackgroundWorker once the page has loaded. The download in
 * Provider.SorularinDosyalariniIndir reports through that worker, and worker_ProgressChanged turns
 * each reported value into bar progress or a page move.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IXVAVAN.Client.Views
{
    /// <summary>
    /// Downloads the questions and their media in the background, showing the progress, then
    /// brings back the answers of an earlier run.
    /// </summary>
    public class ViewSorulariAl : View
    {
        private ProgressBar progressBar;
        private BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };

        public ViewSorulariAl()
        {
            var panel = AddCenteredPanel(477, 200);
            AddLabel(panel, "lblBilgi", "Sorular ve dosyaları indiriliyor, lütfen bekleyiniz...", 40, 50, 397, 30);
            progressBar = new ProgressBar { Name = "progressBar", Location = new Point(40, 90), Size = new Size(397, 24) };
            panel.Controls.Add(progressBar);

            worker.DoWork += (sender, e) => Provider.SorularinDosyalariniIndir(MainForm, worker);
            worker.ProgressChanged += worker_ProgressChanged;
            Load += (sender, e) => worker.RunWorkerAsync();
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Values above 100 are signals, not percentages. 999 goes back a page. 1000 loads any
            // saved answers and goes forward. 1 sizes the bar to the media count plus one before
            // later values fill it.
            if (e.ProgressPercentage == 999)
                MainForm.OpenPrevPage();
            else if (e.ProgressPercentage == 1000)
            {
                if (Provider.CevaplarExists)
                    Provider.SetExistingCevaplarFromFile();
                MainForm.OpenNextPage();
            }
            else if (e.ProgressPercentage == 1)
            {
                progressBar.Maximum = Provider.Medyalar.Count + 1;
                progressBar.Value = 1;
            }
            else if (e.ProgressPercentage <= progressBar.Maximum)
                progressBar.Value = e.ProgressPercentage;
        }
    }
}
