/*
 * Fallback identifier that turns any bus address into a generic manifest with the
 * unrecognized-module icon. It fills the Id and serial number from the fixed identification
 * EEPROM. Parsed variable EEPROM sections then overwrite fields through
 * EEpromSectionModuleIdentifier.
 */
using System;
using System.IO;

namespace Ralsanex.Kernos.Platform.Detection
{
	internal class RalleLixDefaultModuleIdentifier : ModuleIdentifier
	{
		public RalleLixDefaultModuleIdentifier()
		{
		}

		/// <summary>
		/// Non-bus addresses give null. For a bus address a manifest is returned even when
		/// moduleData is not a ModuleEntry; it then carries only the address and the icon.
		/// </summary>
		public override ModuleManifest Identify(object moduleAddress, object moduleData)
		{
			if (moduleAddress as Kernos.IO.RalleLix.Address != null)
			{
				ModuleManifest moduleManifest = new ModuleManifest();
				moduleManifest.Address = moduleAddress;
				Kernos.IO.RalleLix.ModuleEntry moduleEntry = moduleData as Kernos.IO.RalleLix.ModuleEntry;
				if (moduleEntry != null)
				{
					if (moduleEntry.IdentificationEeprom != null)
					{
						moduleManifest.Id = moduleEntry.IdentificationEeprom.Id;
						moduleManifest.SerialNumber = moduleEntry.IdentificationEeprom.SerialNumber;
					}
					// Runs after the fixed EEPROM fields, so section data takes precedence when
					// present. If the section assembly is missing, this is traced and the fixed
					// values remain.
					if (moduleEntry.IdentificationEepromVariable != null)
					{
						try
						{
							FillModuleManifestWithEeprom(moduleManifest, moduleEntry.IdentificationEepromVariable);
						}
						catch (FileNotFoundException)
						{
							Diagnostics.Trace.WriteLine("The assembly Ralsanex.EepromSection is not present.");
						}
						catch (TypeLoadException)
						{
							Diagnostics.Trace.WriteLine("The assembly Ralsanex.EepromSection is not present.");
						}
					}
				}
				moduleManifest.Icon = Properties.Resources.UnrecognizedModuleIcon;
				return moduleManifest;
			}

			return null;
		}

		/// <summary>
		/// If the stream format is unsupported, the exception is written to the event log and the
		/// manifest keeps the values set before this call.
		/// </summary>
		private static void FillModuleManifestWithEeprom(ModuleManifest moduleManifest, byte[] eepromData)
		{
			try
			{
				using (Stream eepromStream = new MemoryStream(eepromData))
				{
					Ralsanex.EepromSections.EepromSectionCollection eepromSectionCollection = Ralsanex.EepromSections.EepromSectionCollection.CreateFromStream(eepromStream);
					EEpromSectionModuleIdentifier.FillModuleManifest(moduleManifest, eepromSectionCollection);
				}
			}
			catch (Ralsanex.EepromSections.UnsupportedStreamFormatException ex)
			{
				EventLogger.AddDetailedExceptionEntry(ex);
			}
		}
	}
}
