namespace Ralsanex.Kernos.Plc.PlcConfiguration.Interop
{
    /// <summary>
    /// The platform configuration object (IBasicPlatform2.ConfigObject); nothing in the tree calls
    /// a member of it, and its GUID is not in the tree.
    /// </summary>
    public interface _IPLCConfig
    {
    }
}
