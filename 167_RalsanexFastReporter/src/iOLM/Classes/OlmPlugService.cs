/*
 * Registers the iOLM plug-in with the host. The constructor fills the accepted file extensions,
 * the measurement-type combinations and the file-dialog description, then creates the helper
 * services. InitPlug later hands the plug-in to the host's service provider.
 * FastReporterHaServiceProvider must be set before InitPlug runs, because InitPlug stores that
 * provider in the shared BaseServiceRepository and calls it.
 */
using System.Collections.Generic;
using System.Text;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.iOLM.ExcelExport;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.OlmPlug.BL;
using Ralsanex.Otdr;

namespace Ralsanex.FastReporter.iOLM.Classes
{
	public class OlmPlugService : IPlugService
	{
		private readonly List<string> supportedFileExtensions = new List<string>();

		public List<string> SupportedMeasurementCombination { get; } = new List<string>();

		public List<SupportedMeasurementTypeInfo> SupportedMeasurementInfo { get; set; } = new List<SupportedMeasurementTypeInfo>();

		public IFastReporterServicesProvider FastReporterHaServiceProvider { get; set; }

		public IFileServices FileServices { get; set; }

		public IProjectPropertiesServices ProjectPropertiesServices { get; set; }

		public int Priority { get; } = 1;

		public OlmPlugService()
		{
			InitializePlugServices();
		}

		/// <summary>
		/// Add additional plug-in specific code.
		/// </summary>
		public virtual void InitPlug()
		{
			// The provider is published to the shared repository before the plug-in registers
			// itself under its own type; distance formatting is then switched to automatic on the
			// shared formatter.
			BaseServiceRepository.FastReporterHaService = FastReporterHaServiceProvider;
			BaseServiceRepository.FastReporterHaService.AddService(this, typeof(OlmPlugService));
			OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
		}

		/// <summary>
		/// Initializes the plug services.
		/// </summary>
		private void InitializePlugServices()
		{
			InitSupportedFileExtensions();
			InitSupportedMeasurementCombination();
			InitSupportedMeasurementInfo();
			InitHelperProperties();
		}

		private void InitSupportedMeasurementInfo()
		{
			var supportedMeasurementTypeInfo = new SupportedMeasurementTypeInfo { Name = Resources.Olm };
			supportedMeasurementTypeInfo.SupportedExtensions.Add(".iolm");
			supportedMeasurementTypeInfo.SupportedExtensions.Add(".iolmbdr");
			supportedMeasurementTypeInfo.SupportedExtensions.Add(".iolmcfg");
			// The dialog filter is registered for the bidirectional measurement direction.
			supportedMeasurementTypeInfo.SupportedFilterIndex.Add(InitFilterString(), MeasurementDirection.Bidir);
			supportedMeasurementTypeInfo.SupportedMeasurementType = "iOLM";
			var fieldOfApplications = new List<FieldOfApplication> { FieldOfApplication.Certification, FieldOfApplication.Fttx };
			supportedMeasurementTypeInfo.SupportedFoa = new List<FieldOfApplication>(fieldOfApplications);
			this.SupportedMeasurementInfo.Add(supportedMeasurementTypeInfo);
		}

		/// <summary>
		/// Builds a file dialog filter in the form description|patterns, giving the localized
		/// description followed by (*.iolm;*.iolmbdr;*.iolmcfg)|*.iolm;*.iolmbdr;*.iolmcfg.
		/// </summary>
		private static string InitFilterString()
		{
			var stringFactory = new StringBuilder();
			stringFactory.Append(Resources.OlmFiles);
			stringFactory.Append(" ");
			stringFactory.Append("(");
			stringFactory.Append("*.iolm");
			stringFactory.Append(";");
			stringFactory.Append("*.iolmbdr");
			stringFactory.Append(";");
			stringFactory.Append("*.iolmcfg");
			stringFactory.Append(")");
			stringFactory.Append("|");
			stringFactory.Append("*.iolm");
			stringFactory.Append(";");
			stringFactory.Append("*.iolmbdr");
			stringFactory.Append(";");
			stringFactory.Append("*.iolmcfg");
			return stringFactory.ToString();
		}

		private void InitSupportedMeasurementCombination()
		{
			// Both orders of the iOLM and iOLM BDR pair are listed, so the combination matches
			// either way round.
			SupportedMeasurementCombination.Add("iOLM");
			SupportedMeasurementCombination.Add("iOLM BDR");
			SupportedMeasurementCombination.Add("iOLM,iOLM BDR");
			SupportedMeasurementCombination.Add("iOLM BDR,iOLM");
			SupportedMeasurementCombination.Add(Resources.MeasurementTypeIOLM_Config);
		}

		private void InitSupportedFileExtensions()
		{
			supportedFileExtensions.Add(".iolm");
			supportedFileExtensions.Add(".iolmcfg");
			supportedFileExtensions.Add(".iolmbdr");
		}

		/// <summary>
		/// This method is called from the constructor, so an override runs before a derived class's
		/// constructor body; FileServices receives this instance.
		/// </summary>
		protected virtual void InitHelperProperties()
		{
			this.FileServices = new FileServices(this);
			this.FileMatchingInformation = new FileMatchingInformation();
			this.ProjectPropertiesServices = new ProjectPropertiesServices();
			this.ExcelReportingServices = new ExcelReportingService();
		}

		public IFileMatchingInformation FileMatchingInformation { get; set; }

		public IExcelReportingServices ExcelReportingServices { get; set; }
	}
}
