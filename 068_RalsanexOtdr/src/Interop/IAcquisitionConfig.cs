using System.Runtime.InteropServices;

namespace Ralsanex.Otdr.Instrument
{
    /// <summary>
    /// The acquisition settings the module controller accepts: the wavelengths it can acquire at and the pulses
    /// valid for a wavelength and range.
    /// </summary>
    [ComImport, Guid("A71D1D25-C9C7-447B-9141-E031D8D1D245"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAcquisitionConfig
    {
        double[] Wavelengths { get; }
        double[] ValidPulses([In] double Wavelength, [In] double Range);
    }
}
