/*
 * Marker message types published on the hub when a scan starts or stops.
 */
namespace Ralsanex.Opm.Devices.Detection
{
    public class DeviceScannerEvent
    {
    }

    public class ScanStarted : DeviceScannerEvent
    {
    }

    public class ScanStopped : DeviceScannerEvent
    {
    }
}
