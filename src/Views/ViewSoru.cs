/*
 * Builds one question's controls from top to bottom. A title and an optional description come
 * first; every further control goes through add, which stacks it at the running top offset.
 * Speaking sections get a recorder that writes the question's Keyword.wav. Other questions get one
 * radio button per non-empty option, or a multi-line text box when all options are empty. Each
 * change of answer goes straight to Provider.SetSoruCevap, and the saved Soru.Cevap sets each
 * control's starting state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IXVAVAN.Client.Controls;
using IXVAVAN.Client.Entities;

namespace IXVAVAN.Client.Views
{
    /// <summary>
    /// One question: its text, picture and sound, and the way it is answered (options, a text, or
    /// a recording for the speaking sections). Every answer is saved at once.
    /// </summary>
    public class ViewSoru : UserControl
    {
        public QuizSoru Soru;
        private int top;

        public ViewSoru(QuizSoru soru)
        {
            Soru = soru;
            BackColor = Color.Transparent;
            Size = new Size(800, 560);
            AutoScroll = true;

            View.AddLabel(this, "lblName", Soru.SoruNo + ". " + Soru.Name, 0, 0, 780, 30).Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            if (!string.IsNullOrEmpty(Soru.Description))
                View.AddLabel(this, "lblDescription", Soru.Description, 0, 35, 780, 60);
            // Fixed at 100 whether or not a description was added, so stacked controls always
            // start below the description's band from 35 to 95.
            top = 100;
            if (!string.IsNullOrEmpty(Soru.Picture))
                add(new PictureBox { Name = "picPicture", Image = Provider.GetImageMedya(Soru.Picture), SizeMode = PictureBoxSizeMode.Zoom, Size = new Size(320, 180) });
            if (Provider.MedyaExists(Soru.SesLink))
                add(new SoundPlayer { Name = "soundPlayer", SoundLink = Soru.SesLink });

            if (Soru.Bolum == "KonusmaKarsilikli" || Soru.Bolum == "KonusmaAnlatim")
                add(new SoundRecorder { Name = "soundRecorder", SoundLink = Provider.GetUserPath(Soru.Keyword + ".wav") });
            else
            {
                var secenekler = new[] { Soru.Secenek1, Soru.Secenek2, Soru.Secenek3, Soru.Secenek4, Soru.Secenek5 };
                // An option's number is its slot among all five, not among the non-empty ones:
                // with Secenek2 empty, Secenek3 is still answered as "3".
                for (int i = 0; i < secenekler.Length; i++)
                    if (!string.IsNullOrEmpty(secenekler[i]))
                        addSecenek(secenekler[i], (i + 1).ToString());

                if (Array.TrueForAll(secenekler, string.IsNullOrEmpty))
                {
                    // Size before Multiline: Mono wraps a new multi-line box at the width it has then.
                    var txtCevap = new TextBox { Name = "txtCevap", Size = new Size(780, 200), Multiline = true, ScrollBars = ScrollBars.Vertical, Font = new Font("Segoe UI", 11F), Text = Soru.Cevap };
                    txtCevap.TextChanged += (sender, e) => Provider.SetSoruCevap(Soru, txtCevap.Text);
                    add(txtCevap);
                }
            }
        }

        private void add(Control control)
        {
            control.Location = new Point(0, top);
            Controls.Add(control);
            // Leaves a 10-pixel gap: a 180-high picture placed at 100 moves the next control to
            // 290.
            top += control.Height + 10;
        }

        private void addSecenek(string secenek, string cevap)
        {
            // Checked is set before the CheckedChanged handler is attached, so restoring a saved
            // answer doesn't save it again.
            var radio = new RadioButton { Name = "rbSecenek" + cevap, Font = new Font("Segoe UI", 11F), ForeColor = Color.LightGray, AutoSize = true, Checked = Soru.Cevap == cevap };
            // An option whose text names an existing media file is shown as that picture, with
            // only its number as text.
            if (Provider.MedyaExists(secenek))
            {
                radio.Image = Provider.GetImageMedya(secenek);
                radio.AutoSize = false;
                // With AutoSize off, the button is made 60 pixels wider and 4 taller than its
                // picture.
                radio.Size = new Size(radio.Image.Width + 60, radio.Image.Height + 4);
                radio.ImageAlign = ContentAlignment.MiddleLeft;
                radio.TextImageRelation = TextImageRelation.ImageBeforeText;
                radio.Text = cevap + ")";
            }
            else
                radio.Text = cevap + ") " + secenek;
            radio.CheckedChanged += (sender, e) =>
            {
                // Only the newly checked button saves; the one being unchecked in the same group
                // also raises CheckedChanged and is ignored.
                if (radio.Checked)
                    Provider.SetSoruCevap(Soru, cevap);
            };
            add(radio);
        }
    }
}
