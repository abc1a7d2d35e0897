/*
 * Downloads the current candidate's photo from Settings.UrlBase joined with the candidate's Avatar
 * path and keeps it on the candidate object. It then lays out the photo, name, exam name and entry
 * time, with Geri and Devam labels.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace IXVAVAN.Client.Views
{
    /// <summary>
    /// The signed-in candidate's name, exam and photo, for the candidate to confirm.
    /// </summary>
    public class ViewUserInfo : View
    {
        public ViewUserInfo()
        {
            var ogrenci = Provider.CurrentOgrenci;
            try
            {
                // Any exception from the download or from reading the bytes as an image falls back
                // to the bundled logo.
                ogrenci.AvatarImage = Image.FromStream(new MemoryStream(new WebClient().DownloadData(Provider.Settings.UrlBase + ogrenci.Avatar)));
            }
            catch (Exception)
            {
                ogrenci.AvatarImage = Properties.Resources.logo;
            }

            var panel = AddCenteredPanel(560, 300);
            panel.Controls.Add(new PictureBox { Name = "picAvatar", Image = ogrenci.AvatarImage, SizeMode = PictureBoxSizeMode.Zoom, Location = new Point(20, 30), Size = new Size(150, 180) });
            AddLabel(panel, "lblName", ogrenci.Name, 190, 30, 350, 30).Font = new Font("Segoe UI", 14F, FontStyle.Bold);
            AddLabel(panel, "lblSinavName", ogrenci.SinavName, 190, 75, 350, 60);
            // The entry time is converted to local time, then formatted as day.month.year
            // hours:minutes.
            AddLabel(panel, "lblSinavaGirisTarihi", "Giriş: " + ogrenci.SinavaGirisTarihi.ToLocalTime().ToString("dd.MM.yyyy HH:mm"), 190, 140, 350, 30);
            AddLabel(panel, "lblGeri", "Geri", 20, 240, 150, 36, (sender, e) => MainForm.OpenPrevPage());
            AddLabel(panel, "lblDevam", "Devam", 390, 240, 150, 36, (sender, e) => MainForm.OpenNextPage());
        }
    }
}
