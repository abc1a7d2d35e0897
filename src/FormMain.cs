/*
 * Hosts one full-screen view at a time and steps through ordered lists of view types. showView
 * disposes the current view, docks the new one as the only child, and points it back to the form
 * through MainForm. OpenNextPage and OpenPrevPage find the current view's type in CurrentChannel,
 * build its neighbour through the parameterless constructor, and fall back to ViewMain past either
 * end. At start the form shows ViewMain; when Program.ShowSoru is non-blank, it instead logs in
 * with a preview key, fetches the question files and opens ViewSinav directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IXVAVAN.Client.Properties;
using IXVAVAN.Client.Views;
using View = IXVAVAN.Client.Views.View;

namespace IXVAVAN.Client
{
    public class FormMain : Form
    {
        #region Private Fields
        /// <summary>
        /// The exam flow in order; a view's position in this list decides what next and previous
        /// open.
        /// </summary>
        public List<Type> SinavPages = new List<Type> { typeof(ViewLogin),
                                                         typeof(ViewUserInfo),
                                                         typeof(ViewSorulariAl),
                                                         typeof(ViewSinavGirisMetin),
                                                         typeof(ViewSesTest),
                                                         typeof(ViewSinav),
                                                         typeof(ViewSinavBitti)
                                                         };

        public List<Type> YonetimPages = new List<Type> { typeof(ViewYonetim) 
                                                        };
        /// <summary>
        /// Null until it is set elsewhere; both navigation methods read it, so it must be assigned
        /// before they run.
        /// </summary>
        public List<Type> CurrentChannel = null;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructor and Destructor
        public FormMain()
        {
            InitializeComponent();

            if(string.IsNullOrWhiteSpace(Program.ShowSoru))
                showView(new ViewMain());
            else
            {
                // Login comes first, then the file download, then the exam view, which is created
                // only after both calls return.
                Provider.LoginForStudent("PREVIEW:" + Program.ShowSoru);
                Provider.SorularinDosyalariniIndir(this, null);
                showView(new ViewSinav());
            }
        }

        #endregion



        #region Public Methods

        public void OnError(Exception ex)
        {
            Provider.Alert("HATA: " + ex.Message);
        }

        public void OpenNextPage()
        {
            // An empty form counts as being before the first page, and a view type absent from the
            // channel gives -1, so both open index 0. For example, in SinavPages ViewSesTest at
            // index 4 leads to ViewSinav at 5, while ViewSinavBitti at 6 returns to ViewMain.
            var indexOfCurrentPage = Controls.Count == 0 ? -1 : CurrentChannel.IndexOf(Controls[0].GetType());
            if (indexOfCurrentPage < CurrentChannel.Count - 1)
            {
                indexOfCurrentPage++;
                // Each listed type needs a public parameterless constructor and must derive from
                // View, or this line throws.
                showView((View)CurrentChannel[indexOfCurrentPage].GetConstructor(Type.EmptyTypes).Invoke(null));
            }
            else
                resetMainForm();
        }

        public void OpenPrevPage()
        {
            // An empty form is treated as index 1, so previous opens the first page; index 0, or a
            // view outside the channel (-1), returns to ViewMain.
            var indexOfCurrentPage = Controls.Count == 0 ? 1 : CurrentChannel.IndexOf(Controls[0].GetType());
            if (indexOfCurrentPage > 0)
            {
                indexOfCurrentPage--;
                showView((View)CurrentChannel[indexOfCurrentPage].GetConstructor(Type.EmptyTypes).Invoke(null));
            }
            else
                resetMainForm();
        }

        private void showView(View view)
        {
            SuspendLayout();
            // The old view is disposed before it is removed, because Clear alone only detaches it.
            if(Controls.Count>0) Controls[0].Dispose();
            Controls.Clear();

            // Navigation reads Controls[0], so the view must stay the form's single child.
            view.MainForm = this;
            view.Width = this.Width;
            view.Height = this.Height;
            view.Dock = DockStyle.Fill;
            
            Controls.Add(view);
            ResumeLayout(false);
        }


        private void resetMainForm()
        {
            showView(new ViewMain());
        }
        #endregion

        /// <summary>
        /// Skips the base painting and lets Provider draw the whole background.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Provider.DrawDefaultBackground(e.Graphics, this);
        }

        private void FormMain_KeyUp(object sender, KeyEventArgs e)
        {
            // With KeyPreview on, F1 reaches the form even while the exam view has focus, and
            // shows the current question's Id.
            if ((e.KeyData == Keys.F1) && Controls[0] is ViewSinav)
                Provider.Info("Soru No : " + (Controls[0] as ViewSinav).GetViewSoru().Soru.Id);
        }

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FormMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.Name = "FormMain";
            this.Text = "Uluslararası Türkçe Testi";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyUp);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
