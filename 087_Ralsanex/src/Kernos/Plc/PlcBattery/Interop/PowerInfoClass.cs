namespace Ralsanex.Kernos.Plc.PlcBattery.Interop
{
    /// <summary>
    /// Stand-in for the coclass of the platform's power information component (a device), whose class id the
    /// tree does not hold: it is created in process and reports no change.
    /// </summary>
    public class PowerInfoClass : PowerInfo
    {
    }
}
