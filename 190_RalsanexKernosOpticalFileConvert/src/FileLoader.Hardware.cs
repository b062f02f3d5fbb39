using Ralsanex.Cd.CdInstrument.Interop;
using Ralsanex.CD.CD5800;

namespace Ralsanex.Kernos.Optical.FileConverter
{
    /// <summary>
    ///   Writes the units of a CD acquisition to the instrument's hardware: the reverse of what Convert reads.
    /// </summary>
    public partial class FileLoader
    {
        private static void Convert(UnitInformation src, IHardware dest)
        {
            dest.Model = src.ModelName;
            dest.SerialNumber = src.SerialNumber;
            var source = src as Source5800Information;
            if (source != null)
            {
                dest.Identifier = source.Id;
                dest.DSPVersions = source.DspVersions;
                dest.FPGAVersions = source.FpgaVersions;
            }
        }

        /// <summary>
        ///   Copies the source unit (UnitB) to the reference's source.
        /// </summary>
        private static void Convert(UnitInformation src, ISource dest)
        {
            Convert(src, (IHardware) dest);
        }

        /// <summary>
        ///   Copies the module unit (UnitA) to the DUT's module.
        /// </summary>
        private static void Convert(UnitInformation src, IModule dest)
        {
            Convert(src, (IHardware) dest);
        }
    }
}
