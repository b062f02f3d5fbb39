using System.ServiceProcess;

namespace Ralsanex.Platform.GPS.Service
{
    public static class Program
    {
        public static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
			{ 
			    new ServiceCore() 
			};
            // Blocks until the service stops. The SCM must launch the process.
            ServiceBase.Run(ServicesToRun);
        }
    }
}
