/*
 * Names a Windows service that a product uses, together with its start and stop indexes and
 * whether it must be restarted.
 */
namespace UpdateManager.Definitions
{
    public interface IWindowsServiceComponent
    {
        string WindowsServiceName { get; set; }
        
        int WindowsServiceStartIndex { get; set; }
      
        int WindowsServiceStopIndex { get; set; }
        
        bool IsWindowsServiceRestartRequired { get; set; }
    }
}
