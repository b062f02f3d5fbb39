namespace Ralsanex.Kernos.Plc.PlcDetect.Interop
{
    /// <summary>
    /// The platform's detection services (IBasicPlatform2.DetectionServices); nothing in the tree
    /// calls a member of it, and its GUID is not in the tree.
    /// </summary>
    public interface Detect
    {
    }
}
