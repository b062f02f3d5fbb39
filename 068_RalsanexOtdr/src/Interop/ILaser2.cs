using System.Runtime.InteropServices;

namespace Ralsanex.Otdr.Instrument
{
    /// <summary>The source mode settings: wavelength, modulation and blink modulation.</summary>
    [ComImport, Guid("F3832CD4-9001-41BE-9E70-0E6B4BBE2F5D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILaser2
    {
        bool Modulation { get; set; }
        double ModulationValue { get; set; }
        double Wavelength { get; set; }
        bool BlinkModulation { get; set; }
        double BlinkModulationValue { get; set; }
    }
}
