using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;

// The file and report jobs' tests build the models the window builds (MeasureModel is internal), with a mock of the
// application builder (IApplicationBuilder is internal; Moq's proxies are made in DynamicProxyGenAssembly2).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Olm.Tests")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("DynamicProxyGenAssembly2")]

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    /// <summary>
    /// Start of the OLM application (the platform's Olm.exe, not in the tree): the Kernos UI host with the
    /// "OlmBasic" extension. The platform's launcher hands the module address as "/URL:address"
    /// ("simulator:..." runs the instrument on its simulator).
    /// </summary>
    static class Program
    {
        private const string UrlArgument = "/URL:";

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            foreach (string arg in args)
            {
                if (arg.StartsWith(UrlArgument, StringComparison.OrdinalIgnoreCase))
                {
                    OLMAppModel.InstrumentAddress = arg.Substring(UrlArgument.Length);
                }
            }

            MainApplication mainApp = new MainApplication(new WorkContext<ServicesFactory>(), new ApplicationInfo(),
                new ApplicationPreInitialization(), new ApplicationTermination(), null);
            try
            {
                ApplicationInitializer extension = new ApplicationInitializer();
                extension.Load(mainApp.WorkContext);
                Application.Run(mainApp.GetMainForm());
            }
            finally
            {
                mainApp.Dispose();
            }
        }
    }
}
