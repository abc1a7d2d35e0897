/*
 * Drives the sound controls by simulated clicks, using the Click, Find and Pump helpers imported
 * from ExamFixture. SoundRecorder takes are checked against the answer of a speaking question and
 * the length label. A second SoundPlayer starting stops the first one. A mouse release on the
 * progress bar seeks. Mp3Player reports a missing file through its Error event.
 */
using System;
using System.IO;
using System.Windows.Forms;
using IXVAVAN.Client.Controls;
using IXVAVAN.Client.Entities;
using Xunit;
using static IXVAVAN.Client.Tests.ExamFixture;

namespace IXVAVAN.Client.Tests
{
    /// <summary>The sound controls over Mp3Player and the sound device's stand-in.</summary>
    [Collection("Exam")]
    public class SoundTests
    {
        [Fact]
        public void Recorder_TakeLeavesItsWav_AnswersTheSpeakingQuestion_AndShowsItsLength()
        {
            Provider.LoginForStudent("ABC123");
            Provider.SorularinDosyalariniIndir(null, null);
            var soru = new QuizSoru { Bolum = "KonusmaKarsilikli", Keyword = "S105" };
            // Deleting the file first makes the empty answer below hold regardless of earlier
            // runs.
            File.Delete(Provider.GetUserPath("S105.wav"));
            Assert.Equal("", soru.Cevap);

            var recorder = new SoundRecorder { SoundLink = Provider.GetUserPath("S105.wav") };
            Click(recorder, "picRecord");
            Assert.Equal(RecorderState.Recording, recorder.State);
            // 1200 ms of recording shows as "00:01", and 2200 ms below as "00:02", in whole
            // seconds.
            System.Threading.Thread.Sleep(1200);
            Click(recorder, "picRecord");

            Assert.Equal(RecorderState.Recorded, recorder.State);
            // Once the take's WAV exists at the question's path, the speaking question's Cevap
            // reads "ok".
            Assert.Equal("ok", soru.Cevap);
            Assert.Equal("/ 00:01", Find<Label>(recorder, "lblTimeTotal").Text);

            // A new take on the same path, once the old file is gone, shows its own length.
            File.Delete(Provider.GetUserPath("S105.wav"));
            // From Recorded, the next assert expects Recording only after two clicks.
            Click(recorder, "picRecord");
            Click(recorder, "picRecord");
            Assert.Equal(RecorderState.Recording, recorder.State);
            System.Threading.Thread.Sleep(2200);
            Click(recorder, "picRecord");
            Assert.Equal("/ 00:02", Find<Label>(recorder, "lblTimeTotal").Text);
        }

        [Fact]
        public void Player_StartingAnotherPlayer_LetsTheFirstGo()
        {
            Provider.LoginForStudent("ABC123");
            Provider.SorularinDosyalariniIndir(null, null);
            // One link is a server path and the other a local file path; both players are disposed
            // at the end of the block.
            using (var soruSesi = new SoundPlayer { SoundLink = "/UserFiles/dinleme.wav" })
            using (var kayit = new SoundPlayer { SoundLink = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserFiles", "dinleme.wav") })
            {
                Click(soruSesi, "picPlay");
                Click(kayit, "picPlay");
                // A condition that never holds makes Pump just process messages for 300 ms.
                Pump(() => false, 300);

                Assert.False(soruSesi.Playing);
                Assert.True(kayit.Playing);
            }
        }

        [Fact]
        public void Player_Plays_SeeksToAPercentage_AndStopsByItselfAtTheEnd()
        {
            var player = new SoundPlayer { SoundLink = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserFiles", "dinleme.wav") };
            Assert.Equal("/ 00:04", Find<Label>(player, "lblTimeTotal").Text);
            player.Playing = true;
            Pump(() => false, 300);
            // About 300 ms into a 4-second file, the ratio is near 0.075, inside the 0.01–0.3
            // range.
            Assert.InRange(Provider.SoundPlayedRatio(), 0.01f, 0.3f);

            // OnMouseUp is protected, so it is called through reflection; a release at x = 186
            // must leave the played ratio between 0.75 and 0.85.
            typeof(Control).GetMethod("OnMouseUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(Find<Control>(player, "picProgress"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 186, 5, 0) });
            Assert.InRange(Provider.SoundPlayedRatio(), 0.75f, 0.85f);
            Assert.True(player.Playing);

            // Only about 0.8 s of the 4 s is left after the seek, so playback should stop by
            // itself well within the 3000 ms limit.
            Pump(() => !player.Playing, 3000);
            Assert.False(player.Playing);
        }

        [Fact]
        public void Mp3Player_OpeningAMissingFile_RaisesErrorAndThrowsNothing()
        {
            var player = new Mp3Player();
            long error = 0;
            player.Error += (sender, e) => error = e.ErrNum;

            // The test also fails if Open throws, since nothing catches an exception here.
            player.Open("/nonexistent/sound.wav");

            Assert.NotEqual(0, error);
        }
    }
}
