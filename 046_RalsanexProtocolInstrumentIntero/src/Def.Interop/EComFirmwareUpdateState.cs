namespace Ralsanex.Protocol.Instrument.Def.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Firmware update state; its values follow the framework's FirmwareUpdateState, to which it is converted by number.
    /// </summary>
    [Guid("4BFB956B-A7ED-5AE3-8507-1D081D00E09C")]
    public enum EComFirmwareUpdateState
    {
        Ready,
        Downloading,
    }
}
