using System;
using System.Windows.Forms;

namespace DownloadCfdi.UserInterface
{
    static class Program
    {
        /// <summary>
        /// Starts the main window; the first argument is the company guid the processes run for.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain(args.Length > 0 ? args[0] : string.Empty));
        }
    }
}
