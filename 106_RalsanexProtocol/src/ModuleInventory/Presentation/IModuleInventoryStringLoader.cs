/*
 * Declares the module inventory captions for port and module identity, part, serial and revision
 * numbers, vendor, connector, speed, type, wavelength, mode, calibration date and software product
 * version.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.ModuleInventory.Presentation
{
    public interface IModuleInventoryStringLoader : IStringLoader
    {
        string PortId { get; }
        string ModuleId { get; }
        string PartNumber { get; }
        string SerialNumber { get; }
        string RevisionNumber { get; }
        string VendorName { get; }
        string ConnectorType { get; }
        string Speed { get; }
        string Type { get; }
        string Wavelength { get; }
        string Mode { get; }
        string CalibrationDate { get; }
        string SoftwareProductVersion { get; }

        /// <summary>
        /// The two SFP captions are separate properties, so a view picks the one that fits the port
        /// it lists.
        /// </summary>
        string SFPParameter { get; }
        string SFPSFPPlusParameter { get; }
    }
}
