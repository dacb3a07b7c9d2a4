using System;
using System.Windows.Forms;

namespace RACSControllersSDK
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both calls must come before any window is created; SetCompatibleTextRenderingDefault
            // throws otherwise.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
