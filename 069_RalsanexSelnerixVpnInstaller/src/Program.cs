using System;
using System.Windows.Forms;

namespace Ralsanex.Selnerix.VpnInstaller
{
    static class Program
    {
        /// <summary>
        /// Starts the VPN installer's wizard.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
