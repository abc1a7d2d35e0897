/*
 * Drives the static Provider through sign-in, question download and restoring answers saved by an
 * earlier run. Provider keeps the signed-in candidate in shared state that each login replaces, so
 * every test signs in before anything else. The "Exam" collection makes xUnit run these tests one
 * after another with the other classes in that collection, which share this state and the files it
 * writes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xunit;

namespace IXVAVAN.Client.Tests
{
    /// <summary>Sign-in, the download and the answers of an earlier run, against the server's replacement.</summary>
    [Collection("Exam")]
    public class ProviderTests
    {
        [Theory]
        [InlineData("NOPE", "Bu anahtar kelimeye ait aday bulunamadı.")]
        [InlineData("XYZ789", "Bu aday bu sınav merkezine kayıtlı değil.")]
        public void Login_RefusesAnUnknownKeywordOrAnotherCentre_WithTheServersMessage(string keyword, string message)
        {
            // Assert.Throws<Exception> passes only for that exact type, not a subclass, and the
            // message must match the server's text word for word.
            Assert.Equal(message, Assert.Throws<Exception>(() => Provider.LoginForStudent(keyword)).Message);
        }

        [Fact]
        public void Download_NumbersTheQuestions_FetchesEachMediaFileOnce_AndReportsProgress()
        {
            Provider.LoginForStudent("ABC123");
            Assert.Equal("ABC123", Provider.CurrentOgrenci.Keyword);
            var progress = new List<int>();
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.ProgressChanged += (sender, e) => progress.Add(e.ProgressPercentage);

            // With WorkerReportsProgress set, each step of the download is recorded in progress.
            Provider.SorularinDosyalariniIndir(null, worker);

            // The seven downloaded questions are numbered 1 to 7 in order.
            Assert.Equal(Enumerable.Range(1, 7), Provider.CurrentOgrenci.Sorular.Select(s => s.SoruNo));
            // Medyalar must hold no duplicates, so a file used by several questions is fetched
            // once.
            Assert.Equal(Provider.Medyalar.Distinct(), Provider.Medyalar);
            Assert.Equal(new[] { "/UserFiles/anlatim.png", "/UserFiles/dinleme.png", "/UserFiles/dinleme.wav", "/UserFiles/secenek_kirmizi.png", "/UserFiles/secenek_mavi.png", "/UserFiles/secenek_yesil.png" },
                         Provider.CurrentOgrenci.Medya.Keys.OrderBy(k => k, StringComparer.Ordinal));
            // Progress counts up by one per media file plus one more, then ends with 1000; with
            // six files that is 1, 2, …, 7, 1000.
            Assert.Equal(Enumerable.Range(1, Provider.Medyalar.Count + 1).Concat(new[] { 1000 }), progress);
        }

        [Fact]
        public void SavedAnswers_ComeBackUnchanged_AfterANewDownload()
        {
            Provider.LoginForStudent("ABC123");
            Provider.SorularinDosyalariniIndir(null, null);
            Provider.SetSoruCevap(Provider.CurrentOgrenci.Sorular[0], "2");
            // Text with CRLF line breaks checks that multi-line answers survive saving unchanged.
            Provider.SetSoruCevap(Provider.CurrentOgrenci.Sorular[3], "Denize girdim, yüzdüm.\r\nGüzeldi.");

            Provider.LoginForStudent("ABC123");
            Provider.SorularinDosyalariniIndir(null, null);
            // A new download starts with empty answers; the saved ones come back only through
            // SetExistingCevaplarFromFile.
            Assert.Equal("", Provider.CurrentOgrenci.Sorular[0].Cevap);
            Assert.True(Provider.CevaplarExists);
            Provider.SetExistingCevaplarFromFile();

            Assert.Equal("2", Provider.CurrentOgrenci.Sorular[0].Cevap);
            Assert.Equal("Denize girdim, yüzdüm.\r\nGüzeldi.", Provider.CurrentOgrenci.Sorular[3].Cevap);
        }
    }
}
