/*
 * Collects string fragments that callers join into XPath-style addresses of objects on the
 * instrument; for example, Test1WithSlash + Configuration gives
 * /Instrument8100/Test[@id='1']/Configuration. Fragments differ in where they carry slashes, so a
 * caller must add any missing separator itself. Values containing {0} are String.Format templates
 * that take an index.
 */
using System;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    #region ObjectsPath

    /// <summary>
    /// Because the members are const, their values are copied into calling assemblies at compile
    /// time, so a changed value takes effect there only after those assemblies are rebuilt.
    /// </summary>
    public class ObjectPaths
    {
        public static readonly String Test1 = String.Format(Test, 1);
        public static readonly String Test1WithSlash = Test1 + "/";

        /// <summary>
        /// These carry a slash on both sides, so they go between two bare names; ExternalEthernet
        /// has only a trailing slash, and the names from Tx onward have none.
        /// </summary>
        public const String Gfp = "/Gfp/";
        public const String GfpChannel = "/GfpChannel/";
        public const String GfpFAdapter = "/GfpFAdapter/";
        public const String ExternalEthernet = "ExternalEthernet/";
        public const String Tx = "Tx";
        public const String Rx = "Rx";
        public const String Oh = "Oh";
        public const String Ms = "Ms";
        public const String Rs = "Rs";
        public const String Timeslot = "[@timeslot='{0}']";
        public const String Instrument8100 = "/Instrument8100/";
        public const String ExternalTiming = "ExternalTiming";
        public const String BackplaneSync = "BackplaneSync";
        public const String Configuration = "Configuration";
        public const String Injection = "Injection";
        public const String Statistic = "Statistic";
        public const String Preferences = "Preferences";
        public const String OhStatistic = "OhStatistic";
        public const String OhInjection = "OhInjection";
        /// <summary>
        /// The path segment is PtrAdj, not the member name.
        /// </summary>
        public const String PointerAdjust = "PtrAdj";
        public const String VcatInjection = "VcatInjection";
        public const String VcatStatistic = "VcatStatistic";
        /// <summary>
        /// Fixed to test id 1, unlike Test, which takes the id as a format argument.
        /// </summary>
        public const String UserPattern = "/Instrument8100/Test[@id='1']/UserPattern";
        public const String ServiceDisruptionWithSlash = "/Instrument8100/ServiceDisruption[@id='{0}']/";
        public const String Test = "/Instrument8100/Test[@id='{0}']";
        public const String Logger = "Logger";
        public const String FaultMonitoring = "FaultMonitoring";
        /// <summary>
        /// The values are spelled SoftwareOption..., so they do not match the SW prefix of the
        /// member names.
        /// </summary>
        public const String SWOptionConfiguration = "SoftwareOptionConfiguration";
        public const String SWOptionStatistics = "SoftwareOptionStatistic";
        public const String ModuleInventory = "ModuleInventory";

        /// <summary>
        /// Bare element names whose values drop the Node prefix of the member names.
        /// </summary>
        public const String NodeDs1 = "Ds1";
        public const String NodeDs3 = "Ds3";
        public const String NodeE1 = "E1";
        public const String NodeE2 = "E2";
        public const String NodeE3 = "E3";
        public const String NodeE4 = "E4";
        public const String NodeSts1 = "Sts1";
        public const String NodeSts3 = "Sts3";
        public const String NodeOc3 = "Oc3";
        public const String NodeOc12 = "Oc12";
        public const String NodeOc48 = "Oc48";
        public const String NodeStm0 = "Stm0";
        public const String NodeStm1 = "Stm1";
        public const String NodeStm4 = "Stm4";
        public const String NodeStm16 = "Stm16";
        /// <summary>
        /// Predicates that pick the far-end or near-end entry, appended right after a name with no
        /// slash.
        /// </summary>
        public const String AttributeEpmsFar = "[@end='far']";
        public const String AttributeEpmsNear = "[@end='near']";
        public const String EpmsStatistic = "EpmsStatistic";
        public const String EpmsStandardG821 = "G821";
        public const String EpmsStandardG826Ism = "G826Ism";
        public const String EpmsStandardG826Oosm = "G826Oosm";
        public const String EpmsStandardG828Ism = "G828Ism";
        public const String EpmsStandardG828Oosm = "G828Oosm";
        public const String EpmsStandardG829Ism = "G829Ism";
        public const String EpmsStandardG829Oosm = "G829Oosm";
        public const String EpmsStandardM2100Ism = "M2100Ism";
        public const String EpmsStandardM2100Oosm = "M2100Oosm";
        public const String EpmsStandardM2101Ism = "M2101Ism";
        public const String EpmsStandardM2101Oosm = "M2101Oosm";

		/// <summary>
		/// These start with a slash but do not end with one, so they are appended to a path that
		/// has no trailing slash.
		/// </summary>
		public const String RecordList = "/RecordList";
		public const String List = "/List";
		public const String Size = "/Size";
		public const String TestLogEvent = "TestLogEvent";
		public const String SoftwareOptionList	= "/SoftwareOptionsList";
		public const String SoftwareOption		= "/SoftwareOption";
		public const String Name				= "/Name";
		public const String Category			= "/Category";
		public const String Enabled				= "/Enabled";
		public const String ItemIndex			= "/Item[@Index='{0}']";
		public const String Instrument			= "Instrument";
		public const String Boot				= "Boot";
		public const String Firmware			= "Firmware";
		public const String SfpDeviceList		= "/SfpDeviceList";
		public const String DeviceList			= "/DeviceList";
		public const String HardwareOptionList	= "/HardwareOptionList";
		public const String ModuleDescriptionList = "/ModuleDescriptionList";
		public const String SoftwarePackageList	= "/SoftwarePackageList";
		public const String HardwareOption		= "/HardwareOption";
		public const String ConnectorType		= "ConnectorType";
		public const String FiberMode			= "FiberMode";
		public const String HostingModuleShortName = "HostingModuleShortName";
		public const String PartNumber			= "PartNumber";
		public const String PortNumber			= "PortNumber";
		public const String ReachType			= "ReachType";
		public const String Revision			= "Revision";
		public const String SerialNumber		= "SerialNumber";
		public const String Speed				= "Speed";
		public const String Vendor				= "Vendor";
		public const String Wavelength			= "Wavelength";
		public const String ModuleShortName		= "ModuleShortName";
		public const String CalibrationDate		= "CalibrationDate";
		public const String Version				= "Version";
		public const String SoftwarePackage		= "/SoftwarePackage";
		public const String ModuleDescription	= "/ModuleDescription";
		public const String Device				= "/Device";
		public const String SfpDevice			= "/SfpDevice";
		public const String AlarmSummary		= "AlarmSummary";
		/// <summary>
		/// Two segments in one value, with the slash between Rx and Optical built in.
		/// </summary>
		public const String RxOptical			= "Rx/Optical";
		public const String TxOptical			= "Tx/Optical";
		public const String SdtConfiguration	= "SdtConfiguration";
		public const String SdtInjection		= "SdtInjection";
		public const String SdtStatistic		= "SdtStatistic";
		public const String Optical				= "Optical";
		public const String Bnc					= "Bnc";
		public const String Bantam				= "Bantam";
		public const String NodeSts1e			= "Sts1e";
		public const String NodeSts3e			= "Sts3e";
		public const String NodeStm0e			= "Stm0e";
		public const String NodeStm1e			= "Stm1e";
    }
    #endregion
}
