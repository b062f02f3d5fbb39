using System;
using System.IO;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Platform.Properties;
using Ralsanex.Kernos.Diagnostics;

namespace Ralsanex.Kernos.Platform.Detection
{
	/// <summary>
	/// Default RalleLix module identifier.
	/// For backward compatibility of non-ExEE module. 
	/// </summary>
	class RalleLixDefaultModuleIdentifier : ModuleIdentifier
	{
		/// <summary>
		/// Initializes a new instance of the RalleLixDefaultModuleIdentifier class.
		/// </summary>
		public RalleLixDefaultModuleIdentifier()
		{
		}

		#region ModuleIdentifier (Overrides) //////////////////////////////////////////////////////

		/// <summary>
		/// Identifies a module as best this module identifier can.
		/// </summary>
		/// <param name="moduleAddress">
		/// A module address.
		/// </param>
		/// <param name="moduleData">
		/// Data associated with a specified <paramref name="moduleAddress"/>.
		/// </param>
		/// <returns>
		/// Module information for the specified input if it can be identified 
		/// by this module identifier; otherwise <see langword="null"/>.
		/// </returns>
		public override ModuleManifest Identify(object moduleAddress, object moduleData)
		{
			// Any address type other than Address is left to other identifiers by returning null.
			Address address = moduleAddress as Address;

			if (address != null)
			{
				ModuleManifest moduleManifest = new ModuleManifest();
				// The manifest is returned even when no entry or EEPROM data is present, so an
				// unknown module still appears with only its address and the unrecognized icon.
				moduleManifest.Address = moduleAddress;

				ModuleEntry moduleEntry = moduleData as ModuleEntry;

				if (moduleEntry != null)
				{
					if (moduleEntry.IdentificationEeprom != null)
					{
						// The fixed-format EEPROM fills Id and SerialNumber first; the variable
						// section below may then overwrite them.
						moduleManifest.Id = moduleEntry.IdentificationEeprom.Id;
						moduleManifest.SerialNumber = moduleEntry.IdentificationEeprom.SerialNumber;
					}

					if (moduleEntry.IdentificationEepromVariable != null)
					{
						// The EepromSections assembly is optional, so failing to load it or its
						// types is logged and the fixed EEPROM fields are kept.
						try
						{
                            FillModuleManifestWithEeprom(moduleManifest, moduleEntry.IdentificationEepromVariable);
						}
                        catch (System.IO.FileNotFoundException)
						{
							Trace.WriteLine("The assembly Ralsanex.EepromSection is not present.");
						}
                        catch (TypeLoadException) // this is not an EepromSections consumer
                        {
                            Trace.WriteLine("The assembly Ralsanex.EepromSection is not present.");
                        }
					}
				}

				// The icon is always set to the unrecognized one; other identifiers handle modules
				// that are recognised.
				moduleManifest.Icon = Resources.UnrecognizedModuleIcon;

				return moduleManifest;
			}

			return null;
		}

        /// <summary>
        /// Retrieve module information from EEPROM data encoded in EepromSections format.
        /// </summary>
        /// <param name="moduleManifest"></param>
        /// <param name="eepromData"></param>
        private static void FillModuleManifestWithEeprom(ModuleManifest moduleManifest, byte[] eepromData)
        {
            try
            {
                using (Stream eepromStream = new MemoryStream(eepromData))
                {
                    // A stream that does not use the sections format is logged, not thrown, and
                    // leaves the manifest as it was.
                    Ralsanex.EepromSections.EepromSectionCollection eepromSectionCollection =
                        Ralsanex.EepromSections.EepromSectionCollection.CreateFromStream(eepromStream);

                    EEpromSectionModuleIdentifier.FillModuleManifest(moduleManifest, eepromSectionCollection);
                }
            }
            catch (Ralsanex.EepromSections.UnsupportedStreamFormatException ex)
            {
                EventLogger.AddDetailedExceptionEntry(ex);
            }
        }

        #endregion ModuleIdentifier (Overrides)
    }

}
