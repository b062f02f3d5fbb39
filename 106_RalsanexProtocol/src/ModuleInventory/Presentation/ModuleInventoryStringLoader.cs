/*
 * Supplies the localized labels that the page model puts on its elements. Each property looks up a
 * fixed key through the inherited GetString every time it is read. Most keys come from the set
 * identified by LanguageModuleInventory.ID. Speed, type, wavelength and mode reuse shared entries
 * under LanguageDesign.ID.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.ModuleInventory.Presentation
{
	public class ModuleInventoryStringLoader : StringLoader, IModuleInventoryStringLoader
	{
		/// <summary>
		/// The globalization services are only passed on to the base StringLoader.
		/// </summary>
		public ModuleInventoryStringLoader(IGlobalizationServices globalizationServices)
            : base(globalizationServices)
		{
		}

		public string PortId
		{
			get { return GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.HardwareOptions.Port"); }
		}

		/// <summary>
		/// The page model uses this one label for both the SFP device name and the module short
		/// name.
		/// </summary>
		public string ModuleId
		{
			get { return GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.ModuleId"); }
		}

		public string PartNumber
		{
			get { return GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.HardwareOptions.PartNumber"); }
		}

		/// <summary>
		/// SerialNumber and RevisionNumber each label two elements on the page model: the SFP value
		/// and the module value.
		/// </summary>
		public string SerialNumber
		{
			get { return GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.SerialNumber"); }
		}

		public string RevisionNumber
		{
			get { return GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.RevisionNumber"); }
		}

		public string VendorName
		{
			get { return GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.HardwareOptions.VendorName"); }
		}

		public string ConnectorType
		{
			get { return GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.HardwareOptions.ConnectorType"); }
		}

		public string Speed
		{
			get { return GetString(LanguageDesign.ID, "Design.Common.Speed"); }
		}

		public string Type
		{
			get { return GetString(LanguageDesign.ID, "Design.Common.Type"); }
		}

		public string Wavelength
		{
			get { return GetString(LanguageDesign.ID, "Design.Common.Wavelength"); }
		}

		public string Mode
		{
			get { return GetString(LanguageDesign.ID, "Design.Common.Mode"); }
		}

        public string CalibrationDate
		{
			get { return GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.ModuleDescription.CalibrationDate"); }
		}

		public string SoftwareProductVersion
		{
			get { return GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.InstalledSoftwarePackages.SoftwareVersion"); }
		}

		/// <summary>
		/// The page model's LoadStrings reads neither this label nor SFPSFPPlusParameter.
		/// </summary>
		public string SFPParameter
		{
			get { return GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.SFPParameters"); }
		}

		public string SFPSFPPlusParameter
		{
			get { return GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.SFP.SFPPlusParameters"); }
		}
	}
}
