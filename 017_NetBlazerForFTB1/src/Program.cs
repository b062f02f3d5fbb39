using System;
using Ralsanex.Protocol.Application.Core;

namespace NetBlazerForFTB1
{
    /// <summary>
    /// The start of the NetBlazer application for FTB-86x modules: the application info is made from the command
    /// line (/demo, /simtarg, /url:), then the program runner installs the FTB-86x shell runner and runs it.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            var programContext = ApplicationProgramContext<ILocalInProcClientApplicationInfo>
                .CreateFromCommandLine<LocalInProcApplicationInfoCreator, NetBlazerForA300ApplicationInfoFactory>(args);

            new ApplicationProgramRunner<Ftb86xShellRunnerInstaller, ILocalInProcClientApplicationInfo>().Run(programContext);
        }
    }
}
