using System.Runtime.InteropServices;

namespace Ralsanex.Otdr.Instrument
{
    /// <summary>The time of the running acquisition, in whole seconds, read live from the module.</summary>
    [ComImport, Guid("559E1D42-B9B4-4778-B7CB-D1418B853B43"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStatus
    {
        int TimeRemaining { get; }
        int TimeElapsed { get; }
    }
}
