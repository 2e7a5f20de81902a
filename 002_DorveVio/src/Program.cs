/*
 * Configures log4net with its basic console setup, then runs JYfrmMain as the main window; Main
 * returns when that form closes.
 */
using System;
using System.Windows.Forms;
using log4net;

namespace DorveVio
{
    static class Program
    {
        public static readonly ILog log = LogManager.GetLogger(typeof(Program));

        [STAThread]
        static void Main()
        {
            log4net.Config.BasicConfigurator.Configure();
            Application.EnableVisualStyles();
            // This must run before any window is created, or WinForms throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new JYfrmMain());
        }
    }
}
