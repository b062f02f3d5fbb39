using System.Windows.Forms;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.PMDPlug.BL;
using Ralsanex.FastReporter.PMDPlug.Classes;
using Ralsanex.FastReporter.PMDPlug.Properties;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;

using Ralsanex.FastReporter.CdPmd;
namespace Ralsanex.FastReporter.PMDPlug
{
    /// <summary>
    /// Provides services for the plugin.
    /// </summary>
    public sealed class PlugServices : IUiPlugService
    {
        #region Implementation of IPlugService

        /// <summary>
        /// Gets the file services.
        /// </summary>
        /// <value>The file services.</value>
        public IFileServices FileServices { get; private set; }

        /// <summary>
        /// Gets the save file services.
        /// </summary>
        /// <value>The save file services.</value>
        public ISaveFile SaveFileServices { get; private set; }
        public IReportingServices ReportingServices { get; private set; }
        public IProjectPropertiesServices ProjectPropertiesServices { get; private set; }
        public IFileMatchingInformation FileMatchingInformation { get; private set; }
        public IExcelReportingServices ExcelReportingServices { get; private set; }
        public IViewControllerServices ViewControllerServices { get; private set; }

        /// <summary>
        /// Returns the plugin icon. The extension of the file is passed so that the icon can depend on
        /// the file type; currently the same icon is returned for all file types.
        /// </summary>
        public Bitmap GetPlugIcon(string fileExtension)
        {
            // A new Bitmap is returned on each call, so the caller owns it and should dispose of
            // it.
            return new Bitmap(Resource.PmdImage);
        }

        /// <summary>
        ///     Returns information about the validator job.
        /// </summary>
        /// <returns>
        ///     Information about the validator job.
        /// </returns>
        /// <remarks>
        /// In case of PMD the implementation is missing.
        /// </remarks>
        public IMeasurementJobValidator GetValidatorInfo()
        {
            return null;
        }

        /// <summary>
        /// In case of PMD the implementation is missing.
        /// </summary>
        /// <param name="testFiles"></param>
        /// <param name="jobValidatorTemplate"></param>
        /// <returns></returns>
        public ComplianceValidatorResults ComplianceResultTable(List<ITestFile> testFiles, XmlDocument jobValidatorTemplate)
        {
            return new ComplianceValidatorResults();
        }

        /// <summary>
        /// In case of PMD the implementation is missing.
        /// </summary>
        /// <param name="complianceValidatorResults"></param>
        /// <param name="testFiles"></param>
        /// <param name="jobValidatorTemplate"></param>
        /// <returns></returns>
        public ComplianceValidatorResults AutoCorrectComplianceErrors(ComplianceValidatorResults complianceValidatorResults, List<ITestFile> testFiles, XmlDocument jobValidatorTemplate)
        {
            return null;
        }
        public ButtonItem GetGenerateOnlineReportButton()
        {
          return null;
        }
        #endregion Implementation of IPlugService

        private void InitHelperProperties()
        {
            // A single ReportingServices object backs both ReportingServices and
            // ExcelReportingServices.
            var reportingServices = new ReportingServices();
            // One FileServices object serves both FileServices and SaveFileServices, so both
            // properties always refer to the same instance.
            var fileServices = new BL.FileServices(this);

            FileServices = fileServices;
            FileMatchingInformation = new FileMatchingInformation();
            ProjectPropertiesServices = new ProjectPropertiesServices();


            ExcelReportingServices = reportingServices;
            ReportingServices = reportingServices;
            ViewControllerServices = new ViewControllerServices();
            SaveFileServices = fileServices;
        }

        private void InitSupportedMeasurementInfo()
        {
            // The filter string uses the open-dialog format "label (patterns)|patterns"; the text
            // before the bar is shown to the user and the part after it does the matching.
            var cdpmdFileFilter = FastReporter.CdPmd.Properties.Resources.CDPMDFiles + " (*.cdpmd;*.cdpmdx)|*.cdpmd;*.cdpmdx";

            var pmd = new SupportedMeasurementTypeInfo
            {
                Name = Resource.POLARIZED_MODE_DISPERSION
            };
            pmd.SupportedExtensions.Add(".pmd");
            pmd.SupportedExtensions.Add(".pmdb");
            pmd.SupportedExtensions.Add(".cdpmd");
            pmd.SupportedExtensions.Add(".cdpmdx");

            // This combined filter covers all four extensions listed in SupportedExtensions; a new
            // extension has to be added both there and in this filter to be both recognised and
            // shown in the dialog.
            var pmdFileFilter = Resource.PMDFiles + " (*.pmd;*.pmdB;*.cdpmd;*.cdpmdx)|*.pmd;*.pmdB;*.cdpmd;*.cdpmdx";

            pmd.SupportedFilterIndex.Add(pmdFileFilter, MeasurementDirection.Bidir);
            // SupportedFilterIndex is keyed by the filter string, so the PMD and CD-PMD filters
            // must stay distinct or the second Add fails.
            pmd.SupportedFilterIndex.Add(cdpmdFileFilter, MeasurementDirection.Bidir);

            var passive = new List<FieldOfApplication> { FieldOfApplication.Passive };

            // A copy of the list is assigned, so later changes to the local list do not affect the
            // PMD entry.
            pmd.SupportedFoa = new List<FieldOfApplication>(passive);
            // This type name matches the entry added to SupportedMeasurementCombination; changing
            // one without the other breaks the link between them.
            pmd.SupportedMeasurementType = "PMD";
            SupportedMeasurementInfo.Add(pmd);

        }

        private void InitSupportedMeasurementCombination()
        {
            SupportedMeasurementCombination.Add("PMD");

        }

        /// <summary>
        /// Gets the supported measurement information.
        /// </summary>
        /// <value>
        /// The supported measurement information.
        /// </value>
        public List<SupportedMeasurementTypeInfo> SupportedMeasurementInfo { get; } = new List<SupportedMeasurementTypeInfo>();

        /// <summary>
        /// Gets the supported measurement combination.
        /// </summary>
        /// <value>
        /// The supported measurement combination.
        /// </value>
        public List<string> SupportedMeasurementCombination { get; } = new List<string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="PlugServices" /> class.
        /// </summary>
        public PlugServices()
        {
            // Helper services are created before the measurement lists; BL.FileServices receives
            // this instance during construction, so it can see the lists only as they are filled
            // afterwards.
            InitHelperProperties();
            InitSupportedMeasurementCombination();
            InitSupportedMeasurementInfo();
        }

        /// <summary>
        /// Gets or sets the services provider of the host application.
        /// </summary>
        /// <value>The services provider.</value>
        public IFastReporterServicesProvider FastReporterHaServiceProvider { get; set; }

        /// <summary>
        /// This function will be called only once after the plug service is loaded
        /// </summary>
        public void InitPlug()
        {
            // InitPlug relies on FastReporterHaServiceProvider having been set by the host; if it
            // is still null this line throws.
            var application = FastReporterHaServiceProvider.GetService<IApplicationSetting>();
            // The handlers are static members of CdPmdFileProcessing, and the plugin never
            // detaches them, so they stay attached for the life of the application setting object.
            application.TimeFormatChanged += CdPmdFileProcessing.ApplicationSetting_TimeFormatChanged;
            application.DistanceUnitChanged += CdPmdFileProcessing.ApplicationSetting_DistanceUnitChanged;
            application.ShowTimeDifferenceChanged += CdPmdFileProcessing.ApplicationSetting_ShowTimeDifferenceChanged;
            application.FileMatchingIdentifiersChanged += CdPmdFileProcessing.ApplicationSetting_FileMatchingIdentifiersChanged;

            // Both repositories must receive the provider before threshold loading and any CD-PMD
            // processing, because those read the provider from these static fields.
            ServiceRepository.FastReporterHaService = FastReporterHaServiceProvider;
            CdPmd.ServiceRepositoryBase.FastReporterHaService = FastReporterHaServiceProvider;

            // Predefined thresholds are read from the application's threshold folder, restricted
            // to files with the .thr extension.
            PmdProjectSettings.GetPredefinedApplicationThresholds(application.PredefinedThresholdsPath, "*.thr");
            ServiceRepository.FastReporterHaService.GetService<IFileServicesExtended>();
        }

        /// <summary>
        /// Gets the priority of the plugin.
        /// </summary>
        /// <value>The priority.</value>
        public int Priority
        {
            // Because the .pmd extension can also be claimed by other plugins, this value is kept
            // higher so PMD files are handled here.
            get { return 6;/* Raised priority for the PMD plugin to ensure PMD files with .pmd extensions are not detected by other plugins*/ }
        }
    }
}
