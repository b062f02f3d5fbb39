/*
 * Keeps the Next auto-naming list in memory, loading it from the identification file on the first
 * GetNext and writing it back on SaveNext. Current lists are built fresh on each call and
 * synchronized with the cached Next list. GetCurrent reads the cache as it stands, so it passes
 * null to the synchronizer if neither GetNext nor SaveNext has run yet.
 */
using System;
using Ralsanex.Catalog.Optical.Model.AutoNaming;
using Ralsanex.Catalog.Optical.Services;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Globalization.Properties;

namespace Ralsanex.Catalog.Otdr.Models.Identification
{
	[CLSCompliant(false)]
	public class IdentificationRepository
	{
		private readonly string identificationFilePath;

		private readonly AutoNamingService autoNamingService;

		private readonly ReadOnlyIdentificationUpdater readOnlyUpdater;

		private AutoNamingCustomIDConfigurationList nextConfigList;

		public IdentificationRepository(AutoNamingService autoNamingService, ReadOnlyIdentificationUpdater readOnlyUpdater, string identificationFilePath)
		{
			this.autoNamingService = autoNamingService;
			this.readOnlyUpdater = readOnlyUpdater;
			this.identificationFilePath = identificationFilePath;
		}

		/// <summary>
		/// On the first call the file is loaded. A stored list gets only its default fields reset,
		/// with translation and the dirConfig value kept, while a missing file gives a default
		/// list. Later calls only revalidate the cache, which may replace it. Support properties
		/// and read-only fields are refreshed on every call.
		/// </summary>
		public AutoNamingCustomIDConfigurationList GetNext(bool isDorlerex)
		{
			if (this.nextConfigList == null)
			{
				// Load saved config on first call
				this.nextConfigList = this.LoadConfigList();

				// If saved config file exists
				if (this.nextConfigList != null)
				{
					this.nextConfigList = ConfigBuilder.SetDefaultConfiguration(this.nextConfigList, true, isDorlerex, true, true);
				}
				else // Else build default
				{
					this.nextConfigList = ConfigBuilder.CreateNextConfig(isDorlerex, false);
				}
			}
			else
			{
				this.nextConfigList = ConfigBuilder.ValidateNextConfigWithTestParameters(this.nextConfigList, isDorlerex, false);
			}

			IdentificationSynchronizer.UpdateSupportProperties(this.nextConfigList);

			this.readOnlyUpdater.UpdateNext(this.nextConfigList);

			return this.nextConfigList;
		}

		public AutoNamingCustomIDConfigurationList GetCurrent(SinglePulseTrace[] singlePulseTraces, bool isDorlerex, bool isSaved)
		{
			var currentConfigList = ConfigBuilder.SetDefaultConfiguration(IdentificationSynchronizer.GetCurrent(singlePulseTraces, isDorlerex, isSaved), false, isDorlerex, false, true);

			IdentificationSynchronizer.Synchronize(currentConfigList, this.nextConfigList);

			IdentificationSynchronizer.UpdateSupportProperties(currentConfigList);

			return currentConfigList;
		}

		public void SaveNext(AutoNamingCustomIDConfigurationList newNextConfigList)
		{
			// The given list becomes the cache as it is and is stamped with the Next id before it
			// is written.
			this.nextConfigList = newNextConfigList;

			ConfigBuilder.IdentifyAsNextConfig(this.nextConfigList);

			this.SaveConfigList(this.nextConfigList);
		}

		public void SaveCurrent(AutoNamingCustomIDConfigurationList currentConfigList, SinglePulseTrace[] singlePulseTraces, bool isSaved)
		{
			IdentificationSynchronizer.Save(currentConfigList, singlePulseTraces, isSaved);
		}

		private AutoNamingCustomIDConfigurationList LoadConfigList()
		{
			return this.autoNamingService.LoadDefaultConfiguration(this.identificationFilePath);
		}

		private void SaveConfigList(AutoNamingCustomIDConfigurationList configurationList)
		{
			this.autoNamingService.SaveConfiguration(configurationList, this.identificationFilePath);
		}
	}
}
