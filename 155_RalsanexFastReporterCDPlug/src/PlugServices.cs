using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.CDPlug.BL;
using Ralsanex.FastReporter.CDPlug.UI;
using Ralsanex.FastReporter.CdPlug.BL;
using Ralsanex.FastReporter.CdPlug.Properties;

namespace Ralsanex.FastReporter.CDPlug
{
    // Note that all service methods that take arguments may throw ArgumentNullException if the appropriate
    // parameter(s) is (are) null.
    /// <summary>
    /// Component provided by the plug.  Currently only the CD plug component is supported; the CDPMD plug service
    /// provides only IPlugService.  When additional plug components are introduced FastReporter code will be
    /// updated as needed to support them.
    /// </summary>
    public sealed class PlugServices : IUiPlugService
    {
        #region Implementation of IPlugService

        private readonly List<SupportedMeasurementTypeInfo> supportedMeasurementInfo = new List<SupportedMeasurementTypeInfo>();

        /// <summary>
        /// Gets an object that implements the IFileServices interface.
        /// </summary>
        /// <remarks>If this property returns a non-null value, the returned object's members will be called if
        /// the user chooses to perform file matching using file processing information provided by the plug.</remarks>
        public IFileServices FileServices { get; private set; }

        /// <summary>
        /// Gets an object that implements the ISaveFile interface.
        /// </summary>
        /// <remarks>If this property returns a non-null value, the returned object's members will
        /// be called when the user chooses to save a job to a database.</remarks>
        public ISaveFile SaveFileServices { get; private set; }
        /// <summary>
        /// Gets an object that implements the IReportingServices interface.
        /// </summary>
        /// <remarks>If this property returns a non-null value, the returned object's members will
        /// be called when the user chooses to generate a report.</remarks>
        public IReportingServices ReportingServices { get; private set; }

        /// <summary>
        /// Gets an object that implements the IProjectPropertiesServices interface.
        /// </summary>
        /// <remarks>If this property returns a non-null value, the returned object's members will
        /// be called when the user wishes to change the properties of the active project.</remarks>
        public IProjectPropertiesServices ProjectPropertiesServices { get; private set; }

        /// <summary>
        /// Gets an object that implements the IFileMatchingInformation interface.
        /// </summary>
        /// <remarks>If this property returns a non-null value, the returned object provides information used
        /// to match files.</remarks>
        public IFileMatchingInformation FileMatchingInformation { get; private set; }

        /// <summary>
        /// Gets an object that implements the IExcelReportingServices interface.
        /// </summary>
        /// <remarks>If this property returns a non-null value, the returned object's members will
        /// be called when the user chooses to generate a report in Excel format.</remarks>
        public IExcelReportingServices ExcelReportingServices { get; private set; }

        /// <summary>
        /// Gets an object that implements the IViewControllerServices interface.
        /// </summary>
        /// <remarks>If this property returns a non-null value, the returned object's members will
        /// be called when the user chooses to load a view file.</remarks>
        public IViewControllerServices ViewControllerServices { get; private set; }

        #endregion

        #region Implementation of IUiPlugService

        /// <summary>
        /// Returns a bitmap representing the CD plug to be displayed in the UI.
        /// </summary>
        /// <param name="fileExtension">The plug's extension that identifies files supported by the plug; for
        /// example, ".exfocd"</param>
        /// <returns>A bitmap representing the plug to be displayed in the UI.</returns>
        public Bitmap GetPlugIcon(string fileExtension)
        {
            // A new Bitmap is made on each call, so the caller owns it and must dispose it; the
            // fileExtension argument is not used, and every extension gets the same icon.
            return new Bitmap(Resource.CDImage);
        }
       
        #region Unused Methods

        /// <summary>
        /// Unused
        /// </summary>
        public IMeasurementJobValidator GetValidatorInfo()
        {
            // Returning null means no job validator is offered by this plug.
            return null;
        }

        /// <summary>
        /// Unused
        /// </summary>
        public ComplianceValidatorResults ComplianceResultTable(List<ITestFile> testFiles, XmlDocument jobValidatorTemplate)
        {
            // An empty result object is returned instead of null, so callers can read it without a
            // null check.
            return new ComplianceValidatorResults();
        }

        /// <summary>
        /// Unused
        /// </summary>
        public ComplianceValidatorResults AutoCorrectComplianceErrors(ComplianceValidatorResults complianceValidatorResults, List<ITestFile> testFiles, XmlDocument jobValidatorTemplate)
        {
            // Unlike ComplianceResultTable, this returns null, so callers must handle a missing
            // result.
            return null;
        }

        /// <summary>
        /// Unused, this button will be shown on ribbon when Generate FUT Info button is right clicked
        /// </summary>
        public ButtonItem GetGenerateOnlineReportButton()
        {
            return null;
        }
        #endregion
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public PlugServices()
        {
            // Helpers are created before the measurement lists are filled, so FileServices gets
            // this instance while SupportedMeasurementInfo is still empty and can only read it
            // later.
            InitHelperProperties();
            InitSupportedMeasurementCombination();
            InitSupportedMeasurementInfo();
        }
        /// <summary>
        /// The ribbon tab is created with each PlugServices instance and is never replaced.
        /// </summary>
        internal readonly RibbonTabCD CdRibbonTab = new RibbonTabCD();

        /// <summary>
        /// Identifies the tests (measurement types) that are supported by the plug.
        /// </summary>
        public List<string> SupportedMeasurementCombination { get; } = new List<string>();

        /// <summary>
        /// Initializes helper properties with their default values
        /// </summary>
        private void InitHelperProperties()
        {
            // FileServices is the only helper given this instance, so it can reach the plug's
            // measurement data; the others are built without a back reference.
            FileServices = new FileServices(this);
            FileMatchingInformation = new FileMatchingInformation();
            ProjectPropertiesServices = new ProjectPropertiesServices();
            ExcelReportingServices = new ExcelReportingService();
            ReportingServices = new ReportingServices();
            ViewControllerServices = new ViewControllerServices();
            SaveFileServices = new SaveFileService();
        }
        private void InitSupportedMeasurementInfo()
        {
            var cdSupportInfo = new SupportedMeasurementTypeInfo
            {
                Name = Resource.CHROMATIC_DISPERSION,
            };
            //List of extensions that are supported by the Plug.
            cdSupportInfo.SupportedExtensions.Add(".exfocd");
            cdSupportInfo.SupportedExtensions.Add(".cdpmd");
            cdSupportInfo.SupportedExtensions.Add(".cdpmdx");

            // Each entry is an open-file filter in "description|patterns" form; this one covers
            // all three extensions listed above.
            var genericCDSupportInfo = $"{Resource.CDFiles} (*.exfocd;*.cdpmd;*.cdpmdx)|*.exfocd;*.cdpmd;*.cdpmdx";
            // The order filters are added sets their index in the open dialog, so the combined CD
            // filter comes first and the CdPmd-only filter second.
            cdSupportInfo.SupportedFilterIndex.Add(genericCDSupportInfo, MeasurementDirection.AB);

            // This filter covers only the two CdPmd extensions, leaving out ".exfocd", and takes
            // its label from the CdPmd resources rather than this plug's.
            var genericDInfo = $"{CdPmd.Properties.Resources.CDPMDFiles} (*.cdpmd;*.cdpmdx)|*.cdpmd;*.cdpmdx";
            cdSupportInfo.SupportedFilterIndex.Add(genericDInfo, MeasurementDirection.AB);

       
            //FOR CD plug currently we support only the FieldOfApplication.SingleMode field of application
            var supportedCDFoA = new List<FieldOfApplication> { FieldOfApplication.SingleMode };

            // A copy is stored, so later changes to the local list do not reach cdSupportInfo.
            cdSupportInfo.SupportedFoa = new List<FieldOfApplication>(supportedCDFoA);

            // This value must match the "CD" entry in SupportedMeasurementCombination so the
            // measurement type and the supported combination refer to the same test.
            cdSupportInfo.SupportedMeasurementType = "CD";
            supportedMeasurementInfo.Add(cdSupportInfo);
        }

        private void InitSupportedMeasurementCombination()
        {
            //SupportedMeasurementCombination identify tests that are supported by Plug for example
            //For PMD: supportedMeasurementCombination = {"PMD"}
            //For OTDR: supportedMeasurementCombination = {"OTDR"};
            //For PMD-Spectral supportedMeasurementCombination = {"PMD-Spectral"};
            //For OTDR-PMD supportedMeasurementCombination = { "OTDR", "PMD"} //Supports combined tests for OTDR and PMD Plugs

            SupportedMeasurementCombination.Add("CD");
        }

        /// <summary>
        /// Gets details of measurement types (tests) supported by this plug. 
        /// For example, a plug that supports reading and analyzing OTDR and CD information
        /// returns two cardinal elements in the returned collection, describing OTDR and CD analysis.  Note that
        /// "supported" means that FastReporter can analyze and generate reports for the identified types of tests;
        /// the plug may actually support other types of tests but those tests may not be able to be analyzed by
        /// FastReporter.
        /// Note that supported combined measurement types are defined in the "SupportedMeasurementCombination" property.
        /// This property describes the measurements that are supportable by this Plug.
        /// </summary>
        public List<SupportedMeasurementTypeInfo> SupportedMeasurementInfo => supportedMeasurementInfo;				

        public IFastReporterServicesProvider FastReporterHaServiceProvider { get; set; }

        /// <summary>
        /// Pointers to common functions in FastReporter are registered. Used to share settings between plugs/FastReporter.
        /// Also used to load thresholds.
        /// </summary>
        public void InitPlug()
        {
            // InitPlug must run only after FastReporterHaServiceProvider has been set; otherwise
            // this line throws NullReferenceException before any handler or threshold is set up.
            IApplicationSetting applicationSetting = FastReporterHaServiceProvider.GetService<IApplicationSetting>();
            // These handlers are static members of CdPmdFileProcessing and are added on every
            // InitPlug call, so calling InitPlug twice makes each setting change reach the handler
            // twice.
            applicationSetting.TimeFormatChanged += CdPmdFileProcessing.ApplicationSetting_TimeFormatChanged;
            applicationSetting.DistanceUnitChanged += CdPmdFileProcessing.ApplicationSetting_DistanceUnitChanged;
            applicationSetting.ShowTimeDifferenceChanged += CdPmdFileProcessing.ApplicationSetting_ShowTimeDifferenceChanged;
            applicationSetting.FileMatchingIdentifiersChanged += CdPmdFileProcessing.ApplicationSetting_FileMatchingIdentifiersChanged;
            // Both repositories receive the same provider so the CD code and the shared CdPmd code
            // resolve services from one place; setting only one leaves the other without services.
            ServiceRepository.FastReporterHaService = FastReporterHaServiceProvider;
            Ralsanex.FastReporter.CdPmd.ServiceRepositoryBase.FastReporterHaService = FastReporterHaServiceProvider;
            // The plug registers itself under its concrete type so other code can fetch this
            // instance from the provider; this needs the repository assignment above to have run
            // first.
            ServiceRepository.FastReporterHaService.AddService(this, typeof(PlugServices));
            // Thresholds are loaded only after the repositories are set, so any service lookups
            // made while loading can resolve; only files matching "*.thr" in the configured path
            // are read.
            CDProjectSettings.GetPredefinedApplicationThresholds(applicationSetting.PredefinedThresholdsPath, "*.thr");
            // This runs last, after the plug is registered and thresholds are loaded, so the
            // measurement type query sees the fully initialized state.
            CdPmdFileProcessing.GetSupportedMeasurementType();
        }


        /// <summary>
        /// This fixed value is the plug's priority as exposed to FastReporter.
        /// </summary>
        public int Priority => 7;
    }
}
