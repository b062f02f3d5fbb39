namespace Ralsanex.Kernos.Plc.PlcBattery.Interop
{
    /// <summary>
    /// The platform's power information (066's IBasicPlatform2.PowerInfo); nothing in the tree calls
    /// a member of it, and its GUID is not in the tree.
    /// </summary>
    public interface PowerInfo
    {
    }
}
