using System.Drawing;
using System.Windows.Forms;

namespace IXVAVAN.Client.Views
{
    public class View : UserControl
    {
        public FormMain MainForm { get; set; }

        /// <summary>
        /// User painting with double buffering, so the shared background is drawn without flicker.
        /// </summary>
        public View()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Provider.DrawDefaultBackground(e.Graphics, this);
        }
    }
}
