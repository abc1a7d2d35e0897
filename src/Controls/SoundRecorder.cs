/*
 * Records one sound file and plays it back, moving one record button through ready, recording and
 * recorded or playing states. The recording state is the blink timer's enabled flag: starting it
 * stops and hides the embedded SoundPlayer and calls Provider.StartRecording on SoundLink, and
 * stopping it calls Provider.StopRecording and shows the player again. SoundLink marks the control
 * recorded and hands the path to the player only when that file exists on disk. A click reads
 * State and moves on, asking for confirmation before it deletes an existing take to record again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IXVAVAN.Client.Properties;

namespace IXVAVAN.Client.Controls
{
    /// <summary>
    /// SoundRecorder.
    /// </summary>
    public class SoundRecorder : UserControl
    {
        #region Private Fields

        /// <summary>
        /// Set when a take is stopped or an existing file is found; only the click handler clears
        /// it.
        /// </summary>
        private bool recorded;
        /// <summary>
        /// Which picture the blink shows next; it flips on every tick.
        /// </summary>
        private bool red = true;
        private string soundLink;
        private Timer timer;
        private Timer timerRecorder;
        private PictureBox picRecord;
        private ToolTip toolTip;
        private SoundPlayer soundPlayer;
        /// <summary>
        /// Shares the player's position and click handler; the player is added to Controls first
        /// and so sits in front, which means this picture is seen and clicked only while the player
        /// is hidden.
        /// </summary>
        private PictureBox picStop;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor and Destructor

        /// <summary>
        /// Constructor
        /// </summary>
        public SoundRecorder()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Properties

        public bool Recording
        {
            // There is no separate flag: a running blink timer is what recording means.
            get { return timerRecorder.Enabled; }
            set
            {
                // Assigning the current state returns early, so a second true never restarts the
                // recording.
                if (value == timerRecorder.Enabled)
                    return;

                if (value)
                {
                    // The player is stopped and hidden before Provider starts recording into the
                    // link.
                    soundPlayer.Playing = false;
                    soundPlayer.Visible = false;

                    Provider.StartRecording(SoundLink);

                    timerRecorder.Enabled = true;
                }
                else
                {
                    // Marks the take as recorded; the player's link is refreshed by the click
                    // handler, not here.
                    recorded = true;
                    Provider.StopRecording();

                    timerRecorder.Enabled = false;
                    soundPlayer.Visible = true;

                    // The blink may have left the red or the white picture up, so the idle picture
                    // is restored.
                    picRecord.Image = Resources.player_recorder;
                }
            }
        }

        public string SoundLink
        {
            get { return soundLink; }
            set
            {
                soundLink = value;
                // A null or missing file changes nothing but the stored path; recorded and the
                // player keep their previous state.
                if (soundLink != null && System.IO.File.Exists(soundLink))
                {
                    recorded = true;
                    soundPlayer.SoundLink = value;
                    soundPlayer.Visible = true;
                }
            }
        }

        public RecorderState State
        {
            get
            {
                // Recording outranks Playing, which outranks recorded; for example, a recorded
                // take that is playing reads as Playing.
                if (!soundPlayer.Playing && !Recording && !recorded)
                    return RecorderState.ReadyToRecord;
                else if (Recording)
                    return RecorderState.Recording;
                else if (soundPlayer.Playing)
                    return RecorderState.Playing;
                else if (recorded)
                    return RecorderState.Recorded;
                else 
                    return RecorderState.ReadyToRecord;
            }
        }
        #endregion

        #region Control Actions


        private void timerRecorder_Tick(object sender, EventArgs e)
        {
            // With the 500 ms interval the picture alternates every half second.
            picRecord.Image = red ? Resources.player_rec_white : Resources.player_rec_red;
            red = !red;
        }

        private void picRecord_Click(object sender, EventArgs e)
        {
            switch (State)
            {
                case RecorderState.ReadyToRecord: Recording = true; break;
                // Assigning SoundLink to itself re-checks the disk, so a finished take sets
                // recorded and shows the player. The player's link is cleared first, so that it
                // reloads a new take on the same path and shows its length.
                case RecorderState.Recording: Recording = false; soundPlayer.Playing = false; soundPlayer.SoundLink = null; SoundLink = SoundLink; break;
                // Both cases first stop playback and then re-check the disk.
                case RecorderState.Recorded:
                case RecorderState.Playing:
                    soundPlayer.Playing = false;
                    SoundLink = SoundLink;
                    if (SoundLink != null && System.IO.File.Exists(SoundLink))
                    {
                        // The old file is deleted and a new recording started only on
                        // confirmation; declining leaves the take in place.
                        if (Provider.Confirm("Yeni bir ses kaydı başlatıyorsunuz. Eski kayıt silinecek. Devam?"))
                        {
                            System.IO.File.Delete(SoundLink);
                            recorded = false;
                            Recording=true;
                        }
                    }
                    else
                    {
                        // With no file on disk, State falls back to ReadyToRecord, so the next
                        // click records.
                        recorded=false;
                    }
                    break;
                default:
                    // Reached only by a RecorderState value that is not handled above.
                    throw new ArgumentOutOfRangeException();
            }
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
            this.timerRecorder = new System.Windows.Forms.Timer(this.components);
            this.picRecord = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.soundPlayer = new IXVAVAN.Client.Controls.SoundPlayer();
            this.picStop = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picRecord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStop)).BeginInit();
            this.SuspendLayout();
            // 
            // timerRecorder
            // 
            this.timerRecorder.Interval = 500;
            this.timerRecorder.Tick += new System.EventHandler(this.timerRecorder_Tick);
            // 
            // picRecord
            // 
            this.picRecord.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picRecord.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picRecord.Image = global::IXVAVAN.Client.Properties.Resources.player_recorder;
            this.picRecord.InitialImage = null;
            this.picRecord.Location = new System.Drawing.Point(1, 1);
            this.picRecord.Name = "picRecord";
            this.picRecord.Size = new System.Drawing.Size(39, 38);
            this.picRecord.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picRecord.TabIndex = 23;
            this.picRecord.TabStop = false;
            this.toolTip.SetToolTip(this.picRecord, "Kaydı Başlat");
            this.picRecord.Click += new System.EventHandler(this.picRecord_Click);
            // 
            // soundPlayer
            // 
            this.soundPlayer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(79)))), ((int)(((byte)(103)))));
            this.soundPlayer.Location = new System.Drawing.Point(42, 0);
            this.soundPlayer.Margin = new System.Windows.Forms.Padding(0);
            this.soundPlayer.Name = "soundPlayer";
            this.soundPlayer.Playing = false;
            this.soundPlayer.Size = new System.Drawing.Size(399, 40);
            this.soundPlayer.SoundLink = null;
            this.soundPlayer.TabIndex = 24;
            this.soundPlayer.Visible = false;
            // 
            // picStop
            // 
            this.picStop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picStop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picStop.Image = global::IXVAVAN.Client.Properties.Resources.player_stop;
            this.picStop.InitialImage = null;
            this.picStop.Location = new System.Drawing.Point(42, 0);
            this.picStop.Name = "picStop";
            this.picStop.Size = new System.Drawing.Size(39, 38);
            this.picStop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picStop.TabIndex = 25;
            this.picStop.TabStop = false;
            this.toolTip.SetToolTip(this.picStop, "Kaydı Başlat");
            this.picStop.Click += new System.EventHandler(this.picRecord_Click);
            // 
            // SoundRecorder
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(79)))), ((int)(((byte)(103)))));
            this.Controls.Add(this.soundPlayer);
            this.Controls.Add(this.picRecord);
            this.Controls.Add(this.picStop);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SoundRecorder";
            this.Size = new System.Drawing.Size(440, 40);
            ((System.ComponentModel.ISupportInitialize)(this.picRecord)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStop)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
