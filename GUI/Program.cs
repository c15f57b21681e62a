using System;
using System.Windows.Forms;

namespace GUI
{
    static class Program
    {
        /// <summary>
        /// frmProfiles is the application's main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new frmProfiles());
        }
    }
}
