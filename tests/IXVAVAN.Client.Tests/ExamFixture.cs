using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IXVAVAN.Client.Properties;
using Xunit;

namespace IXVAVAN.Client.Tests
{
    /// <summary>
    /// A fresh data folder, the exam server's replacement on a free loopback port, and the
    /// centre code IST01 saved, shared by every test (they run one at a time).
    /// </summary>
    public class ExamFixture : IDisposable
    {
        private readonly HttpListener server;

        public ExamFixture()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "ixvavan-tests-" + Guid.NewGuid().ToString("N")));
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = IXVAVAN.Server.Program.Start(port);
            Settings.Default["UrlBase"] = "http://localhost:" + port;
            Provider.SinavMerkeziKodu = "IST01";
        }

        public void Dispose()
        {
            server.Close();
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        public static void Click(Control root, string name)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Find<Control>(root, name), new object[] { EventArgs.Empty });
        }

        /// <summary>Runs the message loop (timers, background progress) until done or the time is up.</summary>
        public static void Pump(Func<bool> done, int milliseconds)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }

    [CollectionDefinition("Exam")]
    public class ExamCollection : ICollectionFixture<ExamFixture>
    {
    }
}
