/*
 * Chooses a host: with first argument "c" it runs ServiceLogic in the console, stopping it once a
 * line is read; otherwise ServiceBase.Run hosts ServiceCore under the service control manager.
 */
using System.ServiceProcess;

namespace Ralsanex.Platform.GPS.Service
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // Argument "c": the console host that ConsoleHelper.IsConsoleMode anticipates; Enter stops it.
            if (args.Length > 0 && args[0] == "c")
            {
                // Set only on this path, since ServiceCore's constructor sets it false.
                ConsoleHelper.IsConsoleMode = true;
                ServiceLogic serviceLogic = new ServiceLogic();
                serviceLogic.StartService();
                System.Console.ReadLine();
                serviceLogic.StopService();
                return;
            }
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
			{ 
			    new ServiceCore() 
			};
            ServiceBase.Run(ServicesToRun);
        }
    }
}
