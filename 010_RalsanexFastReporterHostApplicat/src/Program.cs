using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.ProductManagement;

namespace Ralsanex.FastReporter.HostApplication
{
    /// <summary>
    /// The start of the host: the services registry, the product features read from FastReporter3.ini beside the
    /// program, the application settings (which read those features), the main form, then the arguments.
    /// </summary>
    internal static class Program
    {
        internal const string FeatureFileName = "FastReporter3.ini";

        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            FastReporterHaServices services = FastReporterHaServices.CreateInstance();
            services.AddService(INIFileReader.ReadFromFile(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), FeatureFileName)));
            // The measurements window, created before LoadFastReporterHaServices registers the setting under its own type,
            // already reads it under that type; the plug-ins take it as their report settings when they are created.
            var setting = new ApplicationSetting();
            services.AddService<IApplicationSetting>(setting);
            services.AddService(setting);
            services.AddService<ContractLayer.Interfaces.IReportSettings>(setting);

            var form = new MainForm(args.Length == 1 ? args[0] : string.Empty);
            if (args.Length > 0)
            {
                form.Shown += (sender, e) => form.ProcessArguments(new ReadOnlyCollection<string>(args));
            }
            Application.Run(form);
        }
    }
}
