using System;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.SystemSettingsApplication
{
    /// <summary>
    /// Entry point: builds the application and runs its main form, with the application's load
    /// and closing handlers.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            using (SSApplication app = new SSApplication())
            {
                Form mainForm = app.WorkContext.Services.GetService<IMainFormService>().GetMainForm();
                mainForm.Load += new EventHandler(app.OnFormLoad);
                mainForm.FormClosing += new FormClosingEventHandler(app.OnFormClosing);
                Application.Run(mainForm);
            }
        }
    }
}
