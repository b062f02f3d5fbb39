using System.Runtime.InteropServices;

namespace Ralsanex.Otdr.Instrument
{
    /// <summary>The module's source mode: whether its laser emits continuously.</summary>
    [ComImport, Guid("0B7A63D2-5E1B-4C55-9A39-57000000C010"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILaser
    {
        bool Enable { get; set; }
    }
}
