/*
 * Start screen with three labels. Yönetim and Test point the main form's current channel at its
 * management or exam page sequence, clear this view's controls and open the next page. Çıkış
 * closes the form, and the panel is recentred on every resize.
 */
using System;
using System.Windows.Forms;

namespace IXVAVAN.Client.Views
{
    public partial class ViewMain : View
    {
        public ViewMain()
        {
            InitializeComponent();

        }

        private void lblYonetim_Click(object sender, EventArgs e)
        {
            MainForm.CurrentChannel = MainForm.YonetimPages;
            // Cleared before OpenNextPage is called.
            this.Controls.Clear();
            MainForm.OpenNextPage();
        }

        private void lblSinav_Click(object sender, EventArgs e)
        {
            MainForm.CurrentChannel = MainForm.SinavPages;
            this.Controls.Clear();
            MainForm.OpenNextPage();
        }

        private void ViewMain_SizeChanged(object sender, EventArgs e)
        {
            Provider.CenterControl(this, panel);
        }

        private void lblCikis_Click(object sender, EventArgs e)
        {
            MainForm.Close();
        }


    }
}
