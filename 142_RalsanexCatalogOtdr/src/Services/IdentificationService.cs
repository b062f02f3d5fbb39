using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Ralsanex.Catalog.Optical.Model.AutoNaming;
using Ralsanex.Catalog.Optical.Model.TestConfiguration;
using Ralsanex.Catalog.Optical.Services;
using Ralsanex.Catalog.Otdr.Models.Identification;
using Ralsanex.Catalog.Otdr.Optical;
using Ralsanex.Otdr;

namespace Ralsanex.Catalog.Otdr.Services
{
	/// <summary>
	/// The OTDR identification (auto-naming) service: the identification of the next acquisition, kept in the user's
	/// AppData beside the OTDR configuration, the identification of the traces on screen, and the file names made from
	/// them, one per wavelength when a file holds several.
	/// </summary>
	[CLSCompliant(false)]
	public class IdentificationService
	{
		/// <summary>The identification field (app-specific IDs start at 100) that holds the wavelength.</summary>
		private const int WavelengthFieldId = 100 + (int)OtdrAutoNamingFields.Wavelengths;

		private readonly string identificationFilePath = Path.Combine(EnvironmentHelper.GetLegacyAwareApplicationDataFolderPath(), @"Ralsanex\OTDR\OtdrIdentification.cfgotdr");
		private readonly AutoNamingService autoNamingService;
		private readonly ConfigurationStorageService configurationStorageService;
		private readonly IdentificationRepository identificationRepository;

		public IdentificationService()
		{
			autoNamingService = Context.Get<AutoNamingService>();
			configurationStorageService = Context.Get<ConfigurationStorageService>();
			identificationRepository = new IdentificationRepository(autoNamingService, new ReadOnlyIdentificationUpdater(), identificationFilePath);
		}

		public event EventHandler<IdentificationChangedEventArgs> IdentificationChanged;

		/// <summary>Files are named with the Dorlerex extension unless the storage settings save plain Bellcore files.</summary>
		private bool IsDorlerex
		{
			get { return (configurationStorageService.MainConfiguration.Storage.DefaultFileFormat & FileFormat.Dorlerex) == FileFormat.Dorlerex; }
		}

		public AutoNamingRepository GetRepository(ApplyMode applyMode)
		{
			return GetRepository(new[] { applyMode });
		}

		/// <summary>
		/// One identification list per mode, the first one the default; the files are saved in the storage folder.
		/// </summary>
		public AutoNamingRepository GetRepository(ApplyMode[] applyModes)
		{
			var autoNamingRepository = new AutoNamingRepository();
			autoNamingRepository.CurrentSavingPath = configurationStorageService.MainConfiguration.Storage.DirectoryPath;
			autoNamingRepository.CustomIdConfigurationList.Clear();
			foreach (var applyMode in applyModes)
			{
				autoNamingRepository.CustomIdConfigurationList.Add(applyMode == ApplyMode.Current
					? identificationRepository.GetCurrent(GetActiveTraces(), IsDorlerex, false)
					: identificationRepository.GetNext(IsDorlerex));
			}
			autoNamingRepository.DefaultConfiguration = autoNamingRepository.CustomIdConfigurationList[0];
			autoNamingRepository.SelectedMode = applyModes[0];
			return autoNamingRepository;
		}

		/// <summary>The identification of the next acquisition becomes the trace's own.</summary>
		public void ApplyNextIdentification(SinglePulseTrace singlePulseTrace)
		{
			identificationRepository.SaveCurrent(identificationRepository.GetNext(IsDorlerex), new[] { singlePulseTrace }, false);
		}

		public string GetNextFileName(AutoNamingCustomIDConfigurationList configList)
		{
			if (configList == null)
			{
				return string.Empty;
			}

			return autoNamingService.GetNextFileName(configList, configList.AutoNamingCustomIDConfigurations, new FileNameContext { IgnoreSupportIncrement = true });
		}

		/// <summary>The next file name with the trace's wavelength in its wavelength field, which then takes part in the name.</summary>
		public string GetNextFileNameForSpecificWavelength(SinglePulseTrace singlePulseTrace, AutoNamingCustomIDConfigurationList configList)
		{
			if (configList == null)
			{
				return string.Empty;
			}

			var configurations = configList.AutoNamingCustomIDConfigurations
				.Select(c => (AutoNamingCustomIDConfiguration)c.Clone()).ToList();
			foreach (var configuration in configurations.Where(c => c.ID == WavelengthFieldId))
			{
				configuration.CustomIDConfiguration.Value = OtdrFormatter.CurrentFormatter.FormatWavelength(singlePulseTrace.Wavelength);
				configuration.IncludeInFileNameGeneration = true;
			}
			return autoNamingService.GetNextFileName(configList, configurations, new FileNameContext { IgnoreSupportIncrement = true });
		}

		/// <summary>
		/// The key of a file name kept per wavelength: the wavelength in whole nanometers, whether it is given in meters or
		/// in nanometers, so that both find the same name; 0 is the name of the whole file.
		/// </summary>
		public static string FormatWavelengthDictionaryKey(double wavelength)
		{
			double nanometers = Math.Abs(wavelength) < 1.0 ? wavelength * 1e9 : wavelength;
			return Math.Round(nanometers).ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The file name kept for the wavelength. Exactly: that name or null. Otherwise a wavelength with no name of its own
		/// takes the name of the whole file (key 0), else the first name kept.
		/// </summary>
		public static string TryGetWavelengthDictionaryValue(double wavelength, Dictionary<string, string> filenameList, bool exactly)
		{
			string filename;
			if (filenameList == null)
			{
				return null;
			}
			if (filenameList.TryGetValue(FormatWavelengthDictionaryKey(wavelength), out filename) || exactly)
			{
				return filename;
			}
			if (filenameList.TryGetValue(FormatWavelengthDictionaryKey(0), out filename))
			{
				return filename;
			}
			return filenameList.Values.FirstOrDefault();
		}

		private SinglePulseTrace[] GetActiveTraces()
		{
			var traceManagerService = Context.Get<TraceManagerService>();
			var tracesFile = traceManagerService == null ? null : traceManagerService.ActiveTracesFile;
			return tracesFile == null || tracesFile.OtdrData == null
				? new SinglePulseTrace[0]
				: tracesFile.OtdrData.SinglePulseTraces.ToArray();
		}
	}
}
