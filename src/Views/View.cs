using System;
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

        /// <summary>
        /// For the views built in code: a transparent panel kept centred, as on ViewMain.
        /// </summary>
        protected Panel AddCenteredPanel(int width, int height)
        {
            var panel = new Panel { Name = "panel", BackColor = Color.Transparent, Size = new Size(width, height) };
            Controls.Add(panel);
            SizeChanged += (sender, e) => Provider.CenterControl(this, panel);
            return panel;
        }

        /// <summary>
        /// A label in ViewMain's look. Given a click handler, it is framed and acts as a button.
        /// </summary>
        public static Label AddLabel(Control parent, string name, string text, int left, int top, int width, int height, EventHandler click = null)
        {
            var label = new Label { Name = name, Text = text, Font = new Font("Segoe UI", 12F), ForeColor = Color.LightGray, Location = new Point(left, top), Size = new Size(width, height) };
            if (click != null)
            {
                label.Cursor = Cursors.Hand;
                label.BorderStyle = BorderStyle.FixedSingle;
                label.TextAlign = ContentAlignment.MiddleCenter;
                label.Click += click;
            }
            parent.Controls.Add(label);
            return label;
        }
    }
}
