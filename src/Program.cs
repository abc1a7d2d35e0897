using System;
using System.Windows.Forms;

namespace IXVAVAN.Client
{
    public static class Program
    {
        /// <summary>
        /// A question Id from the command line: FormMain then opens that question alone (preview mode).
        /// </summary>
        public static string ShowSoru;

        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0)
                ShowSoru = args[0];

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
