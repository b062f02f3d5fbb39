using System;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Ftb8xx
{
    /// <summary>
    /// The start of the FTB-8xx protocol application: the application info is made from the command line
    /// (/demo, /simtarg, /url:, /modelname:), then the program runner installs the FTB-8xx shell runner and runs it.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            var programContext = ApplicationProgramContext<ILocalInProcClientApplicationInfo>
                .CreateFromCommandLine<Ftb8xxClientApplicationInfoCreator, Ftb8xxApplicationInfoFactory>(args);

            new ApplicationProgramRunner<Ftb8xxUIShellRunnerInstaller, ILocalInProcClientApplicationInfo>().Run(programContext);
        }
    }
}
