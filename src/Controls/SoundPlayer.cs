/*
 * A compact playback bar for one sound link: a play/stop picture, a progress strip and position
 * and length labels, all driven through static Provider sound calls. Setting SoundLink loads the
 * sound paused and fills the length label. Toggling Playing, by the button or by code, reloads the
 * link and plays it only when the new value is true. A timer polls Provider on each tick to sync
 * the progress width, position text and button picture, and drops Playing when another link takes
 * over or the end is reached. Releasing the mouse inside the strip while playing seeks to a
 * percentage of its width.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace IXVAVAN.Client.Controls
{
    public class SoundPlayer : UserControl
    {
        #region Private Fields

        /// <summary>
        /// Backing flag for Playing; the tick handler sometimes clears it directly so that the
        /// setter's Provider calls are skipped.
        /// </summary>
        private bool playing=false;
        /// <summary>
        /// Starts null, so a first assignment of null makes no Provider call.
        /// </summary>
        private string soundLink;
        private Timer timer;
        private PictureBox picPlay;
        private PictureBox picBar;
        private bool seeking = false;
        private PictureBox picProgress;
        private Label lblTimePosition;
        private Label lblTimeTotal;
        private ToolTip toolTip;
        private System.ComponentModel.IContainer components = null;

        #endregion



        #region Constructor and Destructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public SoundPlayer()
        {
            InitializeComponent();
            // The designer sizes the strip to its full 248 pixels; it is zeroed so nothing shows
            // as played before the first tick.
            picProgress.Width = 0;
            // Polling starts at once; with no Interval set, the Windows Forms timer ticks every
            // 100 ms.
            timer.Enabled = true;
        }

        #endregion

        #region Public Properties

        public bool Playing
        {
            get { return playing; }
            set
            {
                // Every assignment, even of the same value, stops all sounds and reloads this link
                // paused; only a true value then calls SoundPlay again to start it.
                playing = value;
                Provider.SoundStopAll(); Provider.SoundPlay(soundLink); Provider.SoundPause();
                if (playing) Provider.SoundPlay(SoundLink);
            }
        }

        public string SoundLink
        {
            get { return soundLink; }
            set 
            {
                // Assigning the same link does nothing, so the length label changes only when the
                // link does.
                if (soundLink != value)
                {
                    soundLink = value;
                    // SoundLength is read only after the play and pause pair has loaded this link.
                    Provider.SoundPlay(soundLink);
                    Provider.SoundPause();
                    lblTimeTotal.Text = "/ " + Provider.SoundLength();
                }
            }
        }
        #endregion

        #region Control Actions

        private void timer_Tick(object sender, EventArgs e)
        {
            // Once another player has taken the sound, this one only drops its flag. Once the
            // ratio reaches 1.0 the player stops, so the button goes back to play.
            if (Playing && Provider.SoundNowPlaying != SoundLink)
                playing = false;
            else if(Playing && Provider.SoundPlayedRatio()>=1.0f) 
                Playing=false;
            // Live position appears only in the player whose link Provider reports as now playing;
            // any other instance shows zero.
            if (Provider.SoundNowPlaying == SoundLink)
                setPositionTotalAndProgress();
            else
                resetPositionTotalAndProgress();
            // Re-synced every tick, because Playing can change without a click.
            picPlay.Image = Playing ? Properties.Resources.player_stop : Properties.Resources.player_play;
        }

        private void setPositionTotalAndProgress()
        {
            // 248 is the strip's full width: a played ratio of 0.5 gives 124 pixels, and 1.0 gives
            // the full strip.
            picProgress.Width = Convert.ToInt32(248 * Provider.SoundPlayedRatio());
            lblTimePosition.Text = Provider.SoundPosition();
        }

        private void resetPositionTotalAndProgress()
        {
            picProgress.Width = 0;
            lblTimePosition.Text = "00:00";
        }

        private void picPlay_Click(object sender, EventArgs e)
        {
            // Goes through the setter, so each click reloads the link and plays it only when
            // switching on.
            Playing=!Playing;
            picPlay.Image = Playing ? Properties.Resources.player_stop : Properties.Resources.player_play;
            toolTip.SetToolTip(picPlay, Playing ? "Durdur" : "Sesi Dinle");
        }
        #endregion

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
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.picPlay = new System.Windows.Forms.PictureBox();
            this.picBar = new System.Windows.Forms.PictureBox();
            this.picProgress = new System.Windows.Forms.PictureBox();
            this.lblTimePosition = new System.Windows.Forms.Label();
            this.lblTimeTotal = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picPlay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProgress)).BeginInit();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // picPlay
            // 
            this.picPlay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picPlay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPlay.Image = global::IXVAVAN.Client.Properties.Resources.player_play;
            this.picPlay.InitialImage = null;
            this.picPlay.Location = new System.Drawing.Point(1, 1);
            this.picPlay.Name = "picPlay";
            this.picPlay.Size = new System.Drawing.Size(39, 38);
            this.picPlay.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picPlay.TabIndex = 14;
            this.picPlay.TabStop = false;
            this.toolTip.SetToolTip(this.picPlay, "Sesi Dinle");
            this.picPlay.Click += new System.EventHandler(this.picPlay_Click);
            // 
            // picBar
            // 
            this.picBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picBar.Image = global::IXVAVAN.Client.Properties.Resources.player_bar_bos;
            this.picBar.InitialImage = null;
            this.picBar.Location = new System.Drawing.Point(43, 1);
            this.picBar.Name = "picBar";
            this.picBar.Size = new System.Drawing.Size(353, 38);
            this.picBar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBar.TabIndex = 15;
            this.picBar.TabStop = false;
            this.picBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picProgress_MouseDown);
            this.picBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picProgress_MouseMove);
            this.picBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picProgress_MouseUp);
            // 
            // picProgress
            // 
            this.picProgress.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picProgress.Image = global::IXVAVAN.Client.Properties.Resources.player_progress;
            this.picProgress.InitialImage = null;
            this.picProgress.Location = new System.Drawing.Point(57, 14);
            this.picProgress.Name = "picProgress";
            this.picProgress.Size = new System.Drawing.Size(248, 11);
            this.picProgress.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picProgress.TabIndex = 16;
            this.picProgress.TabStop = false;
            this.picProgress.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picProgress_MouseDown);
            this.picProgress.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picProgress_MouseMove);
            this.picProgress.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picProgress_MouseUp);
            // 
            // lblTimePosition
            // 
            this.lblTimePosition.AutoSize = true;
            this.lblTimePosition.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(62)))), ((int)(((byte)(80)))));
            this.lblTimePosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblTimePosition.ForeColor = System.Drawing.Color.White;
            this.lblTimePosition.Location = new System.Drawing.Point(307, 13);
            this.lblTimePosition.Name = "lblTimePosition";
            this.lblTimePosition.Size = new System.Drawing.Size(39, 13);
            this.lblTimePosition.TabIndex = 17;
            this.lblTimePosition.Text = "00:00";
            // 
            // lblTimeTotal
            // 
            this.lblTimeTotal.AutoSize = true;
            this.lblTimeTotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(62)))), ((int)(((byte)(80)))));
            this.lblTimeTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblTimeTotal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(168)))), ((int)(((byte)(171)))));
            this.lblTimeTotal.Location = new System.Drawing.Point(343, 13);
            this.lblTimeTotal.Name = "lblTimeTotal";
            this.lblTimeTotal.Size = new System.Drawing.Size(49, 13);
            this.lblTimeTotal.TabIndex = 18;
            this.lblTimeTotal.Text = "/ 00:00";
            // 
            // SoundPlayer
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(79)))), ((int)(((byte)(103)))));
            this.Controls.Add(this.lblTimeTotal);
            this.Controls.Add(this.lblTimePosition);
            this.Controls.Add(this.picProgress);
            this.Controls.Add(this.picBar);
            this.Controls.Add(this.picPlay);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SoundPlayer";
            this.Size = new System.Drawing.Size(399, 40);
            ((System.ComponentModel.ISupportInitialize)(this.picPlay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProgress)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private void picProgress_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void picProgress_MouseMove(object sender, MouseEventArgs e)
        {
            // Bar events carry bar coordinates; subtracting 14 on each axis expresses the point
            // relative to the progress strip inside the bar.
            var loc= sender==picBar ? new Point(e.X-14,e.Y-14):e.Location;
            // The seekable area is the strip's 248 by 11 box, and only while playing.
            if (loc.X >= 0 && loc.X <= 248 && loc.Y >= 0 && loc.Y <= 11 && Playing)
            {
                this.Cursor = Cursors.Hand;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void setProgressPosition(Point loc)
        {
            // Maps the x pixel to a whole percentage: x = 62 gives 25, and x = 248 gives 100.
            var per = Convert.ToInt32((loc.X / 248.0) * 100);
            if (per >= 0 && per <= 100)
            {
                Provider.SoundSetPosition(per);
                // Updates the width at once from the rounded percentage (62 → 25 % → 62 pixels)
                // instead of waiting for the next tick.
                picProgress.Width = Convert.ToInt32((248 * per) / 100.0);
                this.Cursor = Cursors.Hand;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void picProgress_MouseUp(object sender, MouseEventArgs e)
        {
            var loc = sender == picBar ? new Point(e.X - 14, e.Y - 14) : e.Location;

            // Seeking happens on release, using the same hit test as the hover cursor.
            if (loc.X >= 0 && loc.X <= 248 && loc.Y >= 0 && loc.Y <= 11 && Playing)
            {
                setProgressPosition(loc);
            }
        }
    }
}
