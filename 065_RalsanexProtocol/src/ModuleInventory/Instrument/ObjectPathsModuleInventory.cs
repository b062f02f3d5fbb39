#region Using directives

using System;

using Ralsanex.Protocol.Design.Instrument;

#endregion

namespace Ralsanex.Protocol.ModuleInventory.Instrument
{
    /// <summary>
    /// Holds the path pieces for module inventory queries. Entries with a leading "/" are meant to
    /// be appended to a parent path. Unprefixed names are leaf element names. ItemIndex is a format
    /// string that takes an index, and it uses single quotes, unlike the test tree paths. The
    /// "Objects" names are root object names, not path pieces. SoftwareOptionList maps to
    /// "SoftwareOptionsList" and SWOptionStatistics maps to the singular "SoftwareOptionStatistic",
    /// so these values must match the XML exactly and must not be derived from the constant names.
    /// </summary>
    public class ObjectPathsModuleInventory
    {
		#region Constants

		#region Objects

            /// <summary> Object path to the SoftwareOptionConfiguration </summary>
            public const string SWOptionConfiguration   = "SoftwareOptionConfiguration";
            /// <summary> Object path to the SoftwareOptionStatistics </summary>
            public const string SWOptionStatistics      = "SoftwareOptionStatistic";
            /// <summary> Object path to the ModuleInventory </summary>
            public const string ModuleInventory         = "ModuleInventory";

        #endregion

		#region Common
        
            /// <summary> Object path to the SoftwareOptionList </summary>
            public const string SoftwareOptionList      = "/SoftwareOptionsList";
            /// <summary> Object path to the SoftwareOption </summary>
            public const string SoftwareOption      = "/SoftwareOption";
            /// <summary> Object path to the Name </summary>
            public const string Name                = "/Name";
            /// <summary> Object path to the Category </summary>
            public const string Category            = "/Category";
            /// <summary> Object path to the Enabled </summary>
            public const string Enabled             = "/Enabled";

            /// <summary> Object path to the Item Index </summary>
            public const string ItemIndex           = "/Item[@Index='{0}']";
            /// <summary> Object path to the Instrument Version </summary>
            public const string Instrument          = "Instrument";
            /// <summary> Object path to the Boot Versions </summary>
            public const string Boot                = "Boot";
            /// <summary> Object path to the Firmware Versions </summary>
            public const string Firmware            = "Firmware";

        #endregion

		#region XPath

            /// <summary> Object path to the ConnectorModuleList </summary>
            public const string ConnectorModuleList = "/ConnectorModuleList";

            /// <summary> Object path to the DeviceList </summary>
            public const string DeviceList = "/DeviceList";

            /// <summary> Object path to the HardwareOptionList </summary>
            public const string HardwareOptionList = "/HardwareOptionList";

            /// <summary> Object path to the ModuleDescriptionList </summary>
            public const string ModuleDescriptionList = "/ModuleDescriptionList";

            /// <summary> Object path to the SoftwarePackageList </summary>
            public const string SoftwarePackageList = "/SoftwarePackageList";

            /// <summary> Object path to the HardwareOption </summary>
            public const string HardwareOption = "/HardwareOption";

            /// <summary> Object path to the Connector Type </summary>
            public const string ConnectorType = "ConnectorType";

            /// <summary> Object path to the Fiber Mode </summary>
            public const string FiberMode = "FiberMode";

            /// <summary> Object path to the DeviceName </summary>
            public const string DeviceName = "DeviceName";

            /// <summary> Object path to the HostingModuleShortName </summary>
            public const string HostingModuleShortName = "HostingModuleShortName";

            /// <summary> Object path to the PartNumber </summary>
            public const string PartNumber = "PartNumber";

            /// <summary> Object path to the Port Number </summary>
            public const string PortNumber = "PortNumber";

            /// <summary> Object path to the Reach Type </summary>
            public const string ReachType = "ReachType";

            /// <summary> Object path to the Revison </summary>
            public const string Revision = "Revision";

            /// <summary> Object path to the SerialNumber </summary>
            public const string SerialNumber = "SerialNumber";

            /// <summary> Object path to the Speed </summary>
            public const string Speed = "Speed";

            /// <summary> Object path to the Vendor </summary>
            public const string Vendor = "Vendor";

            /// <summary> Object path to the Wavelength </summary>
            public const string Wavelength = "Wavelength";

            /// <summary> Object path to the ModuleShortName </summary>
            public const string ModuleShortName = "ModuleShortName";

            /// <summary> Object path to the CalibrationDate </summary>
            public const string CalibrationDate = "CalibrationDate";

            /// <summary> Object path to the Version </summary>
            public const string Version = "Version";

            /// <summary> Object path to the SoftwarePackage </summary>
            public const string SoftwarePackage = "/SoftwarePackage";

            /// <summary> Object path to the ModuleDescription </summary>
            public const string ModuleDescription = "/ModuleDescription";

            /// <summary> Object path to the Device </summary>
            public const string Device = "/Device";

            /// <summary> Object path to the SfpDevice </summary>
            public const string SfpDevice = "/SfpDevice";

        #endregion
        
        #endregion
    }
}
