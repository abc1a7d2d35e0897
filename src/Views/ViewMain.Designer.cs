namespace IXVAVAN.Client.Views
{
    partial class ViewMain
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewMain));
            this.panel = new System.Windows.Forms.Panel();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.lblCikis = new System.Windows.Forms.Label();
            this.lblYonetim = new System.Windows.Forms.Label();
            this.lblSinav = new System.Windows.Forms.Label();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.BackColor = System.Drawing.Color.Transparent;
            this.panel.Controls.Add(this.picLogo);
            this.panel.Controls.Add(this.lblCikis);
            this.panel.Controls.Add(this.lblYonetim);
            this.panel.Controls.Add(this.lblSinav);
            this.panel.Location = new System.Drawing.Point(84, 114);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(477, 402);
            this.panel.TabIndex = 4;
            // 
            // picLogo
            // 
            this.picLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picLogo.Image = IXVAVAN.Client.Properties.Resources.logo;
            this.picLogo.InitialImage = null;
            this.picLogo.Location = new System.Drawing.Point(32, 65);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(419, 148);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picLogo.TabIndex = 7;
            this.picLogo.TabStop = false;
            // 
            // lblCikis
            // 
            this.lblCikis.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCikis.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblCikis.ForeColor = System.Drawing.Color.LightGray;
            this.lblCikis.Image = ((System.Drawing.Image)(resources.GetObject("lblCikis.Image")));
            this.lblCikis.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblCikis.Location = new System.Drawing.Point(315, 254);
            this.lblCikis.Name = "lblCikis";
            this.lblCikis.Size = new System.Drawing.Size(100, 87);
            this.lblCikis.TabIndex = 3;
            this.lblCikis.Text = "Çıkış";
            this.lblCikis.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblCikis.Click += new System.EventHandler(this.lblCikis_Click);
            // 
            // lblYonetim
            // 
            this.lblYonetim.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblYonetim.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblYonetim.ForeColor = System.Drawing.Color.LightGray;
            this.lblYonetim.Image = ((System.Drawing.Image)(resources.GetObject("lblYonetim.Image")));
            this.lblYonetim.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblYonetim.Location = new System.Drawing.Point(53, 254);
            this.lblYonetim.Name = "lblYonetim";
            this.lblYonetim.Size = new System.Drawing.Size(100, 87);
            this.lblYonetim.TabIndex = 1;
            this.lblYonetim.Text = "Yönetim";
            this.lblYonetim.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblYonetim.Click += new System.EventHandler(this.lblYonetim_Click);
            // 
            // lblSinav
            // 
            this.lblSinav.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSinav.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblSinav.ForeColor = System.Drawing.Color.LightGray;
            this.lblSinav.Image = ((System.Drawing.Image)(resources.GetObject("lblSinav.Image")));
            this.lblSinav.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblSinav.Location = new System.Drawing.Point(184, 254);
            this.lblSinav.Name = "lblSinav";
            this.lblSinav.Size = new System.Drawing.Size(100, 87);
            this.lblSinav.TabIndex = 2;
            this.lblSinav.Text = "Test";
            this.lblSinav.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblSinav.Click += new System.EventHandler(this.lblSinav_Click);
            // 
            // ViewMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.Name = "ViewMain";
            this.Size = new System.Drawing.Size(657, 654);
            this.SizeChanged += new System.EventHandler(this.ViewMain_SizeChanged);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Label lblYonetim;
        private System.Windows.Forms.Label lblSinav;
        private System.Windows.Forms.Label lblCikis;
        private System.Windows.Forms.PictureBox picLogo;
    }
}
