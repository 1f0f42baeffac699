using System;
using System.Windows.Forms;

namespace MidaNor
{
    static class Program
    {
        /// <summary>
        /// SyletorDirect.exe ACTION config.ini. SETUPSIGN and LICENSE open their dialogs, which check
        /// the licence themselves, so an expired licence can still be replaced. Every other action
        /// (SCAN, SETUPSCANNER) runs in frmMain after its licence check. With no argument the
        /// signature settings open without the licence check.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Form form;
            if (args.Length == 0)
                form = new frmConfig();
            else if (args[0].ToUpper() == "SETUPSIGN")
                form = new frmConfig(args[1], true);
            else if (args[0].ToUpper() == "LICENSE")
                form = new frmLicense(args[1], true);
            else
                form = new frmMain(args);
            // A form that closed itself in its constructor, such as on a missing configuration
            // file, is disposed and not shown.
            if (!form.IsDisposed)
                Application.Run(form);
        }
    }
}
