/*
 * Registers this plug with the host. Assigning FastReporterHaServiceProvider stores the provider
 * and at once builds the file-dialog filter, the accepted measurement-type names, the OPM and PPM
 * type descriptions and the helper service objects. InitPlug then publishes the stored provider
 * through ServiceRepository, hooks application-setting change events to static handlers in
 * OpmPpmFileProcessing and loads predefined thresholds. The provider must therefore be set before
 * InitPlug is called. The validator, compliance and online-report members return null or an empty
 * result.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.PPMPlug350.BL;
using Ralsanex.FastReporter.PPMPlug350.Classes;
using Ralsanex.FastReporter.PPMPlug350.Properties;
using System;
using System.Text;
using Ralsanex.FastReporter.PPMPlug350;
using System.Xml;

namespace Ralsanex.FastReporter.PPMPlug
{
    /// <summary>
    /// Implements the Interface for the IUiPlugService 
    /// UipPlugService currently supports validator and report
    /// </summary>
    public sealed class PlugServices : IUiPlugService
    {
        #region properties

        /// <summary>
        /// Assign this only once: each assignment re-runs all four initializers, and on a second
        /// run Dictionary.Add in InitSupportedFilterIndex throws ArgumentException because the
        /// filter key is already stored.
        /// </summary>
        public IFastReporterServicesProvider FastReporterHaServiceProvider
        {
            set
            {
                fastReporterHaServices = value;
                UpdatePlugInformation();
            }
            get
            {
                return fastReporterHaServices;
            }
        }

        /// <summary>
        /// Holds the single filter-to-direction entry built by InitSupportedFilterIndex; both type
        /// descriptions receive this same instance by reference.
        /// </summary>
        private readonly Dictionary<string, MeasurementDirection> fttxDictionary = new Dictionary<string, MeasurementDirection>();
        private IFastReporterServicesProvider fastReporterHaServices;

        public List<string> SupportedMeasurementCombination { get; } = new List<string>();

        public List<SupportedMeasurementTypeInfo> SupportedMeasurementInfo { get; } = new List<SupportedMeasurementTypeInfo>();
        /// <summary>
        /// These service properties stay null until the provider is assigned and
        /// InitHelperProperties runs.
        /// </summary>
        public IFileServices FileServices { get; private set; }
        public IProjectPropertiesServices ProjectPropertiesServices { get; private set; }
        public IFileMatchingInformation FileMatchingInformation { get; private set; }
        public ISaveFile SaveFileServices { get; private set; }
        public IReportingServices ReportingServices { get; private set; }
        public IExcelReportingServices ExcelReportingServices { get; private set; }
        public IViewControllerServices ViewControllerServices { get; private set; }


        #endregion

        /// <summary>
        /// Gets the icon.
        /// </summary>
        /// <param name="fileExtension">The file extension.</param>
        /// <returns></returns>
        public Bitmap GetPlugIcon(string fileExtension)
        {
            // The extension is lowercased first, so ".IOLM" also picks the iOLM image; the text
            // must include the leading dot and must not be null.
            if (fileExtension.ToLower() == ".iolm" || fileExtension.ToLower() == ".iolmbdr")
            {
                // A new Bitmap is created on every call, so the caller owns it and should dispose
                // it.
                return new Bitmap(Resource.iOLMImage);
            }

            return new Bitmap(Resource.PPMImage);
        }

        /// <summary>
        /// Gets the validator information.
        /// </summary>
        /// <returns></returns>
        public IMeasurementJobValidator GetValidatorInfo()
        {
            return null;
        }

        /// <summary>
        /// Compliances the validator results.
        /// </summary>
        /// <param name="testFiles">The test files.</param>
        /// <param name="jobValidatorTemplate">The job validator template.</param>
        /// <returns></returns>
        public ComplianceValidatorResults ComplianceResultTable(List<ITestFile> testFiles, XmlDocument jobValidatorTemplate)
        {
            // A new empty result is returned whatever files or template are passed.
            return new ComplianceValidatorResults();
        }

        /// <summary>
        /// Auto corrects the compliance errors.
        /// </summary>
        /// <param name="complianceValidatorResults">The compliance validator results.</param>
        /// <param name="testFiles">The test files.</param>
        /// <param name="jobValidatorTemplate">The job validator template.</param>
        /// <returns></returns>
        public ComplianceValidatorResults AutoCorrectComplianceErrors(ComplianceValidatorResults complianceValidatorResults, List<ITestFile> testFiles, XmlDocument jobValidatorTemplate)
        {
            return null;
        }

        /// <summary>
        /// Gets the online report.
        /// </summary>
        /// <returns></returns>
        public ButtonItem GetGenerateOnlineReportButton()
        {
            return null;
        }

        private void UpdatePlugInformation()
        {
            // The filter dictionary is filled first; the type descriptions built afterwards hold a
            // reference to that same dictionary.
            InitSupportedFilterIndex();
            InitSupportedMeasurementCombination();
            InitSupportedMeasurementTypeInfo();
            InitHelperProperties();
        }

        public void InitPlug()
        {
            // Copies the provider stored by the setter into the shared repository; if InitPlug
            // runs before the provider is assigned, null is stored.
            ServiceRepository.FastReporterHaService = fastReporterHaServices;
            // Without application settings the method stops here, so no change handlers are
            // attached and no predefined thresholds are loaded.
            if (ServiceRepository.ApplicationSetting == null) return;
            // The handlers are static and += adds a new subscription on each call, so calling
            // InitPlug twice makes each handler run twice per event.
            ServiceRepository.ApplicationSetting.ShowTimeDifferenceChanged +=
                OpmPpmFileProcessing.applicationSetting_ShowTimeDiffrenceChanged;
            ServiceRepository.ApplicationSetting.TimeFormatChanged +=
                OpmPpmFileProcessing.applicationSetting_TimeFormatChanged;
            ServiceRepository.ApplicationSetting.FileMatchingIdentifiersChanged +=
                OpmPpmFileProcessing.ApplicationSetting_FileMatchingIdentifiersChanged;

            // Loads threshold files matching "*.thr" from the configured predefined-thresholds
            // folder.
            PpmProjectSettings.GetPredefinedApplicationThresholds(ServiceRepository.ApplicationSetting.PredefinedThresholdsPath, "*.thr");
        }

        public int Priority
        {
            get { return 5; }
        }


        private void InitHelperProperties()
        {
            // One PpmReportingServices instance backs both the Excel and the general reporting
            // interfaces.
            PpmReportingServices pp = new PpmReportingServices();
            FileServices = new FileServices(this);
            // The same FileServices object, built with this plug, also serves as the save-file
            // service.
            SaveFileServices = ((FileServices)FileServices);
            FileMatchingInformation = new FileMatchingInformation();
            ProjectPropertiesServices = new ProjectPropertiesServices();
            ExcelReportingServices = pp;
            ReportingServices = pp;
            ViewControllerServices = new ViewControllerServices();
        }

        private void InitSupportedFilterIndex()
        {
            //We have  filter index for all the possible combination of measurments possible in PPM
       
            StringBuilder sb = new StringBuilder();
            // Builds one filter in the WinForms file-dialog format: a label with the patterns in
            // parentheses, then "|" and the semicolon-separated patterns to match; the match part
            // also holds *.A_B, which the label does not show.
            sb.Append(Resource.OPMPPMFileExtension);
            sb.Append(" ");
            sb.Append("(");
            sb.Append("*.opm");
            sb.Append(";");
            sb.Append("*.ppm");
            sb.Append(";");
            sb.Append("*.oltsx");
            sb.Append(";");
            sb.Append("*.iolm");
            sb.Append(";");
            sb.Append("*.iolmbdr");
            sb.Append(";");
            sb.Append("*.iolmcfg");
            sb.Append(";");
            sb.Append("*.cmax2");
            sb.Append(")");
            sb.Append("|");
            sb.Append("*.opm");
            sb.Append(";");
            sb.Append("*.ppm");
            sb.Append(";");
            sb.Append("*.oltsx");
            sb.Append(";");
            sb.Append("*.iolm");
            sb.Append(";");
            sb.Append("*.iolmbdr");
            sb.Append(";");
            sb.Append("*.iolmcfg");
            sb.Append(";");
            sb.Append("*.A_B");
            sb.Append(";");
            sb.Append("*.cmax2");
            // The whole filter string is the key, mapped to the AB_BA direction.
            fttxDictionary.Add(sb.ToString(), MeasurementDirection.AB_BA);         
        }

        private void InitSupportedMeasurementCombination()
        {
            // Combined types are listed in both orders, "OPM,PPM" and "PPM,OPM", as separate
            // entries.
            string[] measurmentarr = new string[]
                                         {
                                             "OPM",
                                             "PPM",
                                             "OPM,PPM",
                                             "PPM,OPM",
                                             Resource.MeasurementTypePM_Config,
                                             Resources.Power_MF,
                                             Resources.Power,
                                         };
            SupportedMeasurementCombination.AddRange(measurmentarr);
        }

        private void InitSupportedMeasurementTypeInfo()
        {
            List< Ralsanex.FastReporter.ContractLayer.Enums.FieldOfApplication> foa = new List<FieldOfApplication>{Ralsanex.FastReporter.ContractLayer.Enums.FieldOfApplication.Benchmarkingofnetworkelements ,
                                                                          Ralsanex.FastReporter.ContractLayer.Enums.FieldOfApplication.Fttx};
            // Each description gets its own copy of the field-of-application list but shares
            // fttxDictionary by reference.
            var supportedInfo = new SupportedMeasurementTypeInfo
                                    {
                                        Name = Resource.OPM_PPM_FULLNAME,
                                        SupportedFoa = new List<FieldOfApplication>(foa),
                                        SupportedMeasurementType = "OPM",
                                        SupportedFilterIndex=this.fttxDictionary                               

                                    };
            // The OPM description accepts eight extensions, among them .olts, .opm, .iolmcfg and
            // .cmax2.
            supportedInfo.SupportedExtensions.AddRange(new List<string> { ".ppm" ,
                                                                         ".iolm", 
                                                                         ".iolmbdr",
                                                                         ".iolmcfg",
                                                                         ".olts",
                                                                         ".oltsx",
                                                                         ".cmax2",
                                                                         ".opm"
            });
            SupportedMeasurementInfo.Add(supportedInfo);
            // The variable now points to a second, separate object, so the OPM entry already added
            // is not changed.
            supportedInfo = new SupportedMeasurementTypeInfo
            {
                Name = Resource.OPM_PPM_FULLNAME,
                SupportedFoa = new List<FieldOfApplication>(foa),
                SupportedMeasurementType = "PPM",
                SupportedFilterIndex = this.fttxDictionary
            };
            // The PPM description accepts only .ppm, .iolm, .iolmbdr and .oltsx.
            supportedInfo.SupportedExtensions.AddRange(new List<string> { ".ppm" ,
                                                                         ".iolm",
                                                                         ".iolmbdr",
                                                                         ".oltsx"
            });
            SupportedMeasurementInfo.Add(supportedInfo);

        }
    }
}
