using System;
using System.Windows.Forms;

namespace Ralsanex.Kernos.ControlPanels.OptionsActivation
{
    static class Program
    {
        /// <summary>
        /// The main entry point of the options activation control panel.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new OptionsActivation());
        }
    }
}
