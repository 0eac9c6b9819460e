/*
 * Shows the login dialog and, only if it returns OK, runs the main window as the application's
 * message loop.
 */
using System;
using System.Windows.Forms;

namespace GarreNia
{
    static class Program
    {
        /// <summary>
        /// The program's start: the login, then the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, which is why it precedes the login form.
            Application.SetCompatibleTextRenderingDefault(false);
            using (LoginForm login = new LoginForm())
            {
                if (login.ShowDialog() != DialogResult.OK)
                    return;
            }
            Application.Run(MDIParent1.Instance());
        }
    }
}
