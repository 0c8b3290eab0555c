/*
 * Starts the app: enables visual styles before any window exists, then runs frmLayout, passing it
 * the first command-line argument if there is one.
 */
using System;
using System.Windows.Forms;

namespace FreeLayout
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length==0)
                Application.Run(new frmLayout());
            else
                Application.Run(new frmLayout(args[0]));
        }
    }
}
