/*
 * Logs a student in by keyword against a server, fetches that student's questions, downloads the
 * media they reference into memory, plays sounds through one shared player, and saves answers to a
 * per-student file. LoginForStudent has to run first, because it sets CurrentOgrenci, which the
 * question, media, sound and answer methods all read. SorularinDosyalariniIndir has to run before
 * GetImageMedya, MedyaExists and SoundPlay, because it creates the Medya dictionary they look up.
 * All state is static and shared: CurrentOgrenci, the Medyalar path list and the player.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using IXVAVAN.Client.Entities;
using IXVAVAN.Client.Properties;
using Cinar.Zip;

namespace IXVAVAN.Client
{
    public class Provider
    {
        /// <summary>
        /// Distinct server-relative media paths, filled by addMedya; each entry is a key into
        /// CurrentOgrenci.Medya once its download succeeds.
        /// </summary>
        public static List<string> Medyalar = new List<string>();

        /// <summary>
        /// The one player behind every Sound* and recording method; each new play closes it first.
        /// </summary>
        private static Mp3Player player = new Mp3Player();
        public static UserInfo CurrentOgrenci { get; set; }

        /// <summary>
        /// Read from smk.dat in the IXVAVAN folder on every get, so it must be set before the first
        /// login or the read throws.
        /// </summary>
        public static string SinavMerkeziKodu
        {
            get
            {
                // GetIXVAVANPath creates the folder when it is missing, so only smk.dat itself can
                // be absent here.
                return File.ReadAllText(GetIXVAVANPath() + "\\smk.dat");
            }
            set
            {
                File.WriteAllText(GetIXVAVANPath() + "\\smk.dat", value);
            }
        }

        /// <summary>
        /// Reads the response as an IXVAVANResult envelope; when Success is false it throws the
        /// server's message and leaves CurrentOgrenci as it was.
        /// </summary>
        public static void LoginForStudent(string keyword)
        {
            string urlGetir = Settings.UrlBase + Settings.UrlOgrenciBilgileri + "?keyword=" + keyword + "&sinavMerkezi=" + SinavMerkeziKodu;
            WebClient webClient = new WebClient();
            webClient.Encoding = System.Text.Encoding.UTF8;
            string result = webClient.DownloadString(urlGetir);
            JavaScriptSerializer js = new JavaScriptSerializer();
            IXVAVANResult<UserInfo> r = js.Deserialize<IXVAVANResult<UserInfo>>(result);
            if (!r.Success)
                throw new Exception(r.Message);

            CurrentOgrenci = r.Result;
            // The keyword is kept so SorulariAl can repeat it in its request and GetUserPath can
            // name the student's folder with it.
            CurrentOgrenci.Keyword = keyword;
        }

        /// <summary>
        /// Replaces the question list with the server's, then numbers it 1..n in the order
        /// received, so three questions get SoruNo 1, 2 and 3.
        /// </summary>
        public static void SorulariAl()
        {
            string urlGetir = Settings.UrlBase + Settings.UrlSorulariVer + "?keyword=" + CurrentOgrenci.Keyword + "&sinavMerkezi=" + SinavMerkeziKodu;
            WebClient webClient = new WebClient();
            webClient.Encoding = System.Text.Encoding.UTF8;
            string result = webClient.DownloadString(urlGetir);
            JavaScriptSerializer js = new JavaScriptSerializer();
            IXVAVANResult<List<QuizSoru>> r = js.Deserialize<IXVAVANResult<List<QuizSoru>>>(result);
            if (!r.Success)
                throw new Exception(r.Message);

            CurrentOgrenci.Sorular = r.Result;

            int sayac = 0;
            foreach (var item in CurrentOgrenci.Sorular)
            {
                sayac++;
                item.SoruNo = sayac;
            }
        }

        /// <summary>
        /// Skips null, and keeps only paths starting with "/UserFiles", because these are later
        /// appended to UrlBase. Duplicates are skipped so that each file is downloaded once: a
        /// picture and an option that share one path add a single entry.
        /// </summary>
        private static void addMedya(string href)
        {
            if (href == null)
                return;

            if (href.StartsWith("/UserFiles") && !Medyalar.Contains(href))
                Medyalar.Add(href);
        }

        /// <summary>
        /// Reports progress as 1 after collecting paths, then one step per media path, then 1000;
        /// with four paths that is 1, 2, 3, 4, 5, 1000. A failed question fetch goes to
        /// mainForm.OnError and reports 999 instead.
        /// </summary>
        public static void SorularinDosyalariniIndir(FormMain mainForm, System.ComponentModel.BackgroundWorker backgroundWorker)
        {
            // Created before the fetch so that later lookups find an empty dictionary, not media
            // from an earlier run, even when SorulariAl throws.
            CurrentOgrenci.Medya = new Dictionary<string, byte[]>();

            try
            {
                SorulariAl();
            }
            catch (Exception ex)
            {
                mainForm.OnError(ex);
                if (backgroundWorker != null)
                    backgroundWorker.ReportProgress(999);

                return;
            }


            // Every field of a question that can hold a media path is offered; option text without
            // the prefix is ignored.
            foreach (QuizSoru s in CurrentOgrenci.Sorular)
            {
                addMedya(s.Picture);
                addMedya(s.SesLink);
                addMedya(s.Secenek1);
                addMedya(s.Secenek2);
                addMedya(s.Secenek3);
                addMedya(s.Secenek4);
                addMedya(s.Secenek5);
            }

            int sayac = 0;
            if (backgroundWorker != null)
                backgroundWorker.ReportProgress(++sayac);

            // A download that throws WebException leaves no key for its path, so MedyaExists
            // returns false for it and GetImageMedya falls back to the logo.
            foreach (var path in Medyalar)
            {
                string uri = Settings.UrlBase + path;
                try
                {
                    CurrentOgrenci.Medya[path] = new WebClient().DownloadData(uri);
                }
                catch (WebException)
                {
                    // silencio :)
                }

                if (backgroundWorker != null)
                    backgroundWorker.ReportProgress(++sayac);
            }

            if (backgroundWorker != null)
                backgroundWorker.ReportProgress(1000);
        }

        public static void Alert(string message)
        {
            MessageBox.Show(message, "IXVAVAN", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static void Info(string message)
        {
            MessageBox.Show(message, "IXVAVAN", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static bool Confirm(string message)
        {
            return MessageBox.Show(message, "IXVAVAN", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Centres by integer halves, with the top capped at 200. A 477x402 control in 657x654 gets
        /// Left 90 and Top 126; in a container 1000 high the top would be 299 and is cut to 200.
        /// </summary>
        public static void CenterControl(Control container, Control control)
        {
            control.Left = (container.Width - control.Width) / 2;
            control.Top = (container.Height - control.Height) / 2;
            if (control.Top > 200)
                control.Top = 200;
        }

        public static void DrawDefaultBackground(Graphics graphics, Control control)
        {
            using (var brush = new SolidBrush(Color.FromArgb(255, 52, 78, 103)))
                graphics.FillRectangle(brush, 0, 0, control.Width, control.Height);
            graphics.DrawImage(Properties.Resources.ust, 0, 0);
            graphics.DrawImage(Properties.Resources.alt, 0, control.Height - 78);
        }

        /// <summary>
        /// Needs CurrentOgrenci.Medya to exist, so it is only usable after
        /// SorularinDosyalariniIndir.
        /// </summary>
        public static Bitmap GetImageMedya(string href)
        {
            if (CurrentOgrenci.Medya.ContainsKey(href))
            {
                // The bitmap reads from its stream for as long as it lives, so the stream stays open.
                return (Bitmap)Bitmap.FromStream(new MemoryStream(CurrentOgrenci.Medya[href]));
            }
            else
            {
                return Properties.Resources.logo;
            }
        }

        public static bool MedyaExists(string href)
        {
            // False for null, for a missing key and for a zero-length download.
            return href != null && CurrentOgrenci.Medya.ContainsKey(href) && CurrentOgrenci.Medya[href].Length > 0;
        }

        public static string SoundNowPlaying { get; set; }

        internal static Settings Settings
        {
            get
            {
                return Properties.Settings.Default;
            }
        }

        /// <summary>
        /// A path that exists on disk is played directly. Otherwise downloaded bytes are written to
        /// play.&lt;extension&gt; in LocalApplicationData, so "/UserFiles/x/q1.mp3" becomes
        /// play.mp3. An unknown href does nothing and leaves SoundNowPlaying unchanged.
        /// </summary>
        public static void SoundPlay(string href)
        {
            if (href != null && File.Exists(href))
            {
                player.Close();
                player.Open(href);
                player.Play();
                SoundNowPlaying = href;
            }
            else if (href != null && CurrentOgrenci.Medya.ContainsKey(href))
            {
                // Closed before the write because play.* may be the same file the player opened on
                // a previous call.
                player.Close();
                string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "play." + href.Substring(href.LastIndexOf(".") + 1));
                File.WriteAllBytes(filePath, CurrentOgrenci.Medya[href]);
                player.Open(filePath);
                player.Play();
                SoundNowPlaying = href;
            }
        }

        /// <summary>
        /// Unlike SoundPlay, this ignores blank paths only and does not update SoundNowPlaying.
        /// </summary>
        public static void SoundPlayFile(string path)
        {
            if (!string.IsNullOrWhiteSpace(path))
            {
                player.Close();
                player.Open(path);
                player.Play();
            }
        }

        public static void SoundStopAll()
        {
            player.Stop();
            player.Close();
        }

        public static void SoundPause()
        {
            player.Pause();
        }

        public static float SoundPlayedRatio()
        {
            // A zero length divides by 1 instead; position 30000 of length 120000 gives 0.25.
            return (float)player.CurrentPosition / (player.AudioLength == 0 ? 1 : player.AudioLength);
        }

        public static string SoundPosition()
        {
            // Treats the position as milliseconds (10,000 ticks each): 95000 becomes 01:35.
            return new DateTime(Convert.ToInt64(player.CurrentPosition) * 10000).ToString("mm:ss");
        }

        public static string SoundLength()
        {
            return new DateTime(Convert.ToInt64(player.AudioLength) * 10000).ToString("mm:ss");
        }

        public static void SoundSetPosition(int pos)
        {
            // pos is a percentage of the length: length 200000 at pos 25 seeks to 50000.
            player.Seek(Convert.ToUInt64((double)player.AudioLength * pos / 100.0));
        }

        public static void StartRecording(string fileName)
        {
            player.StartRecording(fileName);
        }

        public static void StopRecording()
        {
            player.StopRecording();
        }

        /// <summary>
        /// The student's subfolder under the IXVAVAN folder is named by the keyword and created on
        /// demand, which needs CurrentOgrenci to be set.
        /// </summary>
        public static string GetUserPath(string fileName)
        {
            string userPath = GetIXVAVANPath();
            if (!Directory.Exists(Path.Combine(userPath, CurrentOgrenci.Keyword)))
                Directory.CreateDirectory(Path.Combine(userPath, CurrentOgrenci.Keyword));

            return Path.Combine(userPath, CurrentOgrenci.Keyword, fileName);
        }

        public static string GetIXVAVANPath()
        {
            string userPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "IXVAVAN");
            if (!Directory.Exists(userPath))
                Directory.CreateDirectory(userPath);

            return userPath;
        }

        /// <summary>
        /// Every answer change rewrites the whole answers file at once.
        /// </summary>
        public static void SetSoruCevap(QuizSoru Soru, string cevap)
        {
            Soru.Cevap = cevap;
            WriteCevaplar();
        }

        public static void WriteCevaplar()
        {
            string cevaplarPath = Provider.GetUserPath("cevaplar.dat");

            // One line per question as "keyword,answer". CR is dropped and LF becomes "<br/>", so
            // "a\r\nb" is stored as "a<br/>b" and each answer stays on one line.
            File.WriteAllText(cevaplarPath, string.Join(Environment.NewLine, CurrentOgrenci.Sorular.Select(s => s.Keyword + "," + s.Cevap.Replace("\r", "").Replace("\n", "<br/>"))), System.Text.Encoding.UTF8);
        }

        /// <summary>
        /// The zip sits beside the student folder, named after it with a .zip extension.
        /// </summary>
        public static void ZipCevapFolder(string folderNameAKAKeyword)
        {
            string ixvavanPath = GetIXVAVANPath();
            string zipPath = Path.Combine(ixvavanPath, folderNameAKAKeyword + ".zip");
            string srcPath = Path.Combine(ixvavanPath, folderNameAKAKeyword);
            ZipUtility.CreateSample(zipPath, null, srcPath);
        }

        public static bool CevaplarExists
        {
            get
            {
                // Checking also creates the student folder through GetUserPath.
                string cevaplarPath = Provider.GetUserPath("cevaplar.dat");
                return File.Exists(cevaplarPath);
            }
        }

        /// <summary>
        /// Reverses WriteCevaplar. The keyword is the text before the first comma and the answer is
        /// everything after it, so commas inside answers survive. Trim removes the '\r' left by
        /// splitting on '\n', and "&lt;br/&gt;" turns back into CRLF: "K7,yes, then&lt;br/&gt;no"
        /// gives "yes, then\r\nno". Any read or parse error is swallowed, and a question with no
        /// matching line keeps its current answer.
        /// </summary>
        public static void SetExistingCevaplarFromFile()
        {
            try
            {
                string cevaplarPath = Provider.GetUserPath("cevaplar.dat");
                string[] cevaplar = File.ReadAllText(cevaplarPath, System.Text.Encoding.UTF8).Split('\n');
                List<SoruCevap> list = cevaplar.Select(s => new SoruCevap
                {
                    Keyword = s.Substring(0, s.IndexOf(',')).Trim(),
                    Cevap = s.Substring(s.IndexOf(',') + 1).Trim().Replace("<br/>", "\r\n")
                }).ToList();
                foreach (var quizSoru in CurrentOgrenci.Sorular)
                {
                    try
                    {
                        quizSoru.Cevap = list.Find(s => s.Keyword == quizSoru.Keyword).Cevap;
                    }
                    catch { }
                }
            }
            catch { }
        }
    }

    public class SoruCevap
    {
        public string Keyword { get; set; }
        public string Cevap { get; set; }
    }
}
