// Replacement for the exam server, which can't be had here: it answers the client's requests on
// http://localhost:<port>/ from data.json and the files in UserFiles, beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;

namespace IXVAVAN.Server
{
    public static class Program
    {
        static readonly string folder = AppDomain.CurrentDomain.BaseDirectory;
        static readonly JavaScriptSerializer js = new JavaScriptSerializer();

        static void Main(string[] args)
        {
            Start(args.Length > 0 ? int.Parse(args[0]) : 5080);
            Console.WriteLine("Exam server replacement listening on port " + (args.Length > 0 ? args[0] : "5080"));
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Starts answering in the background; stopping the listener ends it.</summary>
        public static HttpListener Start(int port)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    try { answer(context); }
                    catch (Exception ex) { Console.Error.WriteLine(ex); }
                    finally { context.Response.Close(); }
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            byte[] body;
            if (path.StartsWith("/UserFiles/"))
            {
                string file = Path.Combine(folder, "UserFiles", Path.GetFileName(Uri.UnescapeDataString(path)));
                if (!File.Exists(file))
                {
                    context.Response.StatusCode = 404;
                    return;
                }
                body = File.ReadAllBytes(file);
            }
            else if (path == "/OgrenciBilgileri" || path == "/SorulariVer")
            {
                var data = (Dictionary<string, object>)js.DeserializeObject(File.ReadAllText(Path.Combine(folder, "data.json"), Encoding.UTF8));
                var sorular = ((object[])data["Sorular"]).Cast<Dictionary<string, object>>().ToList();
                var result = new Dictionary<string, object> { { "Success", false } };
                string keyword = context.Request.QueryString["keyword"] ?? "", merkez = context.Request.QueryString["sinavMerkezi"] ?? "";
                Dictionary<string, object> aday = null;

                if (keyword.StartsWith("PREVIEW:"))
                {
                    sorular = sorular.Where(s => s["Id"].ToString() == keyword.Substring(8)).ToList();
                    if (sorular.Count == 0)
                        result["Message"] = "Önizlenecek soru bulunamadı: " + keyword.Substring(8);
                    else
                        aday = new Dictionary<string, object> { { "Name", "Soru Önizleme" }, { "SinavSuresi", 60 }, { "SinavName", "Soru Önizleme" }, { "SinavDescription", "" } };
                }
                else
                {
                    aday = ((object[])data["Adaylar"]).Cast<Dictionary<string, object>>().FirstOrDefault(a => keyword != "" && (string)a["Keyword"] == keyword);
                    if (aday == null)
                        result["Message"] = keyword == "" ? "Anahtar kelime girilmedi." : "Bu anahtar kelimeye ait aday bulunamadı.";
                    else if ((string)aday["SinavMerkezi"] != merkez)
                    {
                        result["Message"] = "Bu aday bu sınav merkezine kayıtlı değil.";
                        aday = null;
                    }
                }

                if (aday != null)
                {
                    result["Success"] = true;
                    if (path == "/SorulariVer")
                        result["Result"] = sorular;
                    else
                    {
                        var ogrenci = aday.Where(a => a.Key != "Keyword" && a.Key != "SinavMerkezi").ToDictionary(a => a.Key, a => a.Value);
                        ogrenci["SinavaGirisTarihi"] = DateTime.Now;
                        result["Result"] = ogrenci;
                    }
                }
                context.Response.ContentType = "application/json; charset=utf-8";
                body = Encoding.UTF8.GetBytes(js.Serialize(result));
            }
            else
            {
                context.Response.StatusCode = 404;
                return;
            }
            context.Response.OutputStream.Write(body, 0, body.Length);
        }
    }
}
