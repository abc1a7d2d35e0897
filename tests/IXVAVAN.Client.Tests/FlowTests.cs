/*
 * Drives FormMain and the views through ExamFixture's helpers. Click raises a named control's
 * click, Find fetches a control by name, and Pump runs the message loop while the background
 * download or timers finish. All tests share the fixture's server and data folder. So a test that
 * changes the saved centre code or Program.ShowSoru restores the old value in a finally block.
 * Some tests skip the form and call Provider directly to log in and download before building a
 * view.
 */
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using IXVAVAN.Client.Views;
using Xunit;
using static IXVAVAN.Client.Tests.ExamFixture;

namespace IXVAVAN.Client.Tests
{
    /// <summary>The pages as the program joins them: FormMain, its channels and the views.</summary>
    [Collection("Exam")]
    public class FlowTests
    {
        [Fact]
        public void Yonetim_SavesTheCentreCode_ShowsItAgain_AndReturnsToTheMenu()
        {
            using (var form = new FormMain())
            {
                try
                {
                    Click(form, "lblYonetim");
                    Assert.IsType<ViewYonetim>(form.Controls[0]);
                    // The spaces around the code check that Kaydet trims it.
                    Find<TextBox>(form, "txtSinavMerkeziKodu").Text = " ANK02 ";
                    Click(form, "lblKaydet");
                    Assert.Equal("ANK02", Provider.SinavMerkeziKodu);

                    Click(form, "lblAnaMenu");
                    Assert.IsType<ViewMain>(form.Controls[0]);
                    Click(form, "lblYonetim");
                    Assert.Equal("ANK02", Find<TextBox>(form, "txtSinavMerkeziKodu").Text);
                }
                finally
                {
                    // Restores IST01 so later tests log in under the centre the fixture saved.
                    Provider.SinavMerkeziKodu = "IST01";
                }
            }
        }

        [Fact]
        public void Test_OpensLogin_AndBackFromTheFirstPageShowsTheMenu()
        {
            using (var form = new FormMain())
            {
                Click(form, "lblSinav");
                Assert.IsType<ViewLogin>(form.Controls[0]);
                Click(form, "lblGeri");
                Assert.IsType<ViewMain>(form.Controls[0]);
            }
        }

        [Fact]
        public void Test_LoginCandidateAndDownload_LeadToTheExam()
        {
            using (var form = new FormMain())
            {
                // Shown so that the views' Load events fire; ViewSorulariAl starts its download
                // only on Load.
                form.Show();
                Click(form, "lblSinav");
                Find<TextBox>(form, "txtKeyword").Text = "ABC123";
                Click(form, "lblGiris");
                Assert.IsType<ViewUserInfo>(form.Controls[0]);
                Assert.Equal("Ayşe Yılmaz", Find<Label>(form, "lblName").Text);
                Assert.Equal(150, Find<PictureBox>(form, "picAvatar").Image.Width);

                Click(form, "lblDevam");
                Assert.IsType<ViewSorulariAl>(form.Controls[0]);
                // Waits up to ten seconds for the worker's final report to move the form past the
                // download page.
                Pump(() => form.Controls[0] is ViewSinavGirisMetin, 10000);
                Assert.IsType<ViewSinavGirisMetin>(form.Controls[0]);
                Assert.Equal("Uluslararası Türkçe Testi - B1", Find<Label>(form, "lblSinavName").Text);

                Click(form, "lblDevam");
                Assert.IsType<ViewSesTest>(form.Controls[0]);
                Click(form, "lblDevam");
                var sinav = Assert.IsType<ViewSinav>(form.Controls[0]);
                Assert.Equal("Soru 1 / 7", Find<Label>(form, "lblSoruNo").Text);
                Click(form, "lblSonraki");
                // After Sonraki the second question is shown, whose Id in the server data is 102.
                Assert.Equal(102, sinav.GetViewSoru().Soru.Id);
            }
        }

        [Fact]
        public void ViewSoru_SavesAChosenOptionAndATypedText()
        {
            Provider.LoginForStudent("ABC123");
            Provider.SorularinDosyalariniIndir(null, null);
            var sorular = Provider.CurrentOgrenci.Sorular;

            // Each ViewSoru is built only to set one control; its handler saves through Provider,
            // so the answers are read back from cevaplar.dat.
            Find<RadioButton>(new ViewSoru(sorular[0]), "rbSecenek3").Checked = true;
            Find<TextBox>(new ViewSoru(sorular[3]), "txtCevap").Text = "Merhaba";

            var cevaplar = File.ReadAllLines(Provider.GetUserPath("cevaplar.dat"));
            Assert.Contains("S101,3", cevaplar[0]);
            Assert.Equal("S104,Merhaba", cevaplar[3]);
        }

        [Fact]
        public void SinavBitti_ZipsTheAnswers()
        {
            Provider.LoginForStudent("ABC123");
            Provider.SorularinDosyalariniIndir(null, null);
            string zip = Path.Combine(Provider.GetIXVAVANPath(), "ABC123.zip");
            // Deleted first, so the assertion proves that this ViewSinavBitti wrote the zip and
            // not an earlier test.
            File.Delete(zip);

            // The constructor alone writes and zips the answers, so the view is disposed at once.
            new ViewSinavBitti().Dispose();

            using (var zipFile = new ZipFile(zip))
                Assert.NotNull(zipFile.GetEntry("cevaplar.dat"));
        }

        [Fact]
        public void PreviewMode_OpensTheExamOnThatQuestionAlone()
        {
            // The form acts on this during construction: its first page is already the exam, with
            // no clicks.
            Program.ShowSoru = "106";
            try
            {
                using (var form = new FormMain())
                {
                    var sinav = Assert.IsType<ViewSinav>(form.Controls[0]);
                    Assert.Equal(106, sinav.GetViewSoru().Soru.Id);
                    Assert.Equal("Soru 1 / 1", Find<Label>(form, "lblSoruNo").Text);
                }
            }
            finally
            {
                Program.ShowSoru = null;
            }
        }
    }
}
