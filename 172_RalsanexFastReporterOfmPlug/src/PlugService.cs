/*
 * Connects the OFM measurement type to the host application. The constructor declares support for
 * OFM .olx files and creates the helper service objects that the host reads through the public
 * properties. InitPlug then hands the host's service provider to ServiceRepository and subscribes
 * to application-setting events. Their handlers send a Field naming the changed setting to each
 * opened OFM measurement through UpdateMeasurements. FastReporterHaServiceProvider has to be set
 * before InitPlug runs, since the settings events are reached through the services it supplies.
 */
using System.Windows.Forms;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.ApplicationSettingEventArgs;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.Ofm.Identification;
using Ralsanex.FastReporter.OfmPlug.BL;
using Ralsanex.FastReporter.OfmPlug.TabPages;
using Ralsanex.FastReporter.OfmPlug.TabPages.ElementsTable;
using Ralsanex.FastReporter.OfmPlug.UI;
using Ralsanex.Olm;

namespace Ralsanex.FastReporter.OfmPlug
{
    public sealed class PlugService : IUiPlugService
    {
        public int Priority { get; } = 1;
        public List<string> SupportedMeasurementCombination { get; } = new List<string>();
        public List<SupportedMeasurementTypeInfo> SupportedMeasurementInfo { get; } = new List<SupportedMeasurementTypeInfo>();

        /// <summary>
        /// Fills the support lists and creates the helper services, so every property except
        /// FastReporterHaServiceProvider already has a value before the host calls InitPlug.
        /// </summary>
        public PlugService()
        {
            InitSupportedMeasurementCombination();
            InitSupportedMeasurementInfo();
            InitHelperProperties();
        }
        /// <summary>
        /// This Interface helps us to access the Service of FR.
        /// </summary>
        public IFastReporterServicesProvider FastReporterHaServiceProvider { get; set; }
        /// <summary>
        /// This Interface helps in performing file operations.
        /// </summary>
        public IFileServices FileServices { get; private set; }
        /// <summary>
        /// This interface provides Service related to reports configuration.
        /// </summary>
        public IProjectPropertiesServices ProjectPropertiesServices { get; private set; }
        /// <summary>
        /// This interface provides information relevant to file matching.
        /// </summary>
        public IFileMatchingInformation FileMatchingInformation { get; private set; }
        /// <summary>
        /// This Interface provides service related to excel reports.
        /// </summary>
        public IExcelReportingServices ExcelReportingServices { get; private set; }
        /// <summary>
        /// This Interface provides methods related to Tab Page, Image, Context Menu Strip and Ribbon Page.
        /// </summary>
        public IViewControllerServices ViewControllerServices { get; private set; }
        /// <summary>
        /// This interface provides services related to save file.
        /// </summary>
        public ISaveFile SaveFileServices { get; private set; }
        /// <summary>
        /// This interface provides services to generate Report using Client-Server Connection
        /// </summary>
        public IReportingServices ReportingServices { get; private set; }

        /// <summary>
        /// Assigning the provider to ServiceRepository runs its SetServices, which resolves
        /// ApplicationSetting and the window services. The event subscriptions below depend on
        /// that, so the assignment must stay first. Each call adds the four handlers again, so a
        /// second call would run every settings update twice.
        /// </summary>
        public void InitPlug()
        {
            ServiceRepository.FastReporterHaService = FastReporterHaServiceProvider;
            // The Ofm library keeps its own repository and receives the same provider.
            Ralsanex.FastReporter.Ofm.OfmServiceRepository.FastReporterHaService = FastReporterHaServiceProvider;
            ServiceRepository.ApplicationSetting.TimeFormatChanged += ApplicationSetting_TimeFormatChanged;
            ServiceRepository.ApplicationSetting.ShowTimeDifferenceChanged += ApplicationSetting_ShowTimeDifferenceChanged;
            ServiceRepository.ApplicationSetting.FileMatchingIdentifiersChanged += ApplicationSetting_FileMatchingIdentifiersChanged;
            ServiceRepository.ApplicationSetting.DistanceUnitChanged += ApplicationSetting_DistanceUnitChanged;
        }


        /// <summary>
        /// Only opened measurements whose MeasurementType equals "OFM" exactly receive the
        /// DISTANCEUNIT field. The view refresh afterwards covers every opened measurement, not
        /// only the OFM ones.
        /// </summary>
        private static void ApplicationSetting_DistanceUnitChanged(object sender, SelectedDistanceUnitChangedEventArgs e)
        {
            Field field = new Field("DISTANCEUNIT", "DISTANCEUNIT");

            foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowServices.OpenedMeasurements.Where(measurement => measurement.MeasurementType.Equals("OFM")))
            {
                measurement.UpdateMeasurements(field);
            }

            ServiceRepository.HaViewControllerService.Refresh(ServiceRepository.MeasurementWindowServices.OpenedMeasurements);
        }

        /// <summary>
        /// Returns a new result object without reading the test files or the template.
        /// </summary>
        public ComplianceValidatorResults ComplianceResultTable(List<ITestFile> testFiles, XmlDocument jobValidatorTemplate)
        {
            return new ComplianceValidatorResults();
        }

        /// <summary>
        /// Likewise returns a new result object, without reading the given results, test files or
        /// template.
        /// </summary>
        public ComplianceValidatorResults AutoCorrectComplianceErrors(ComplianceValidatorResults complianceValidatorResults, List<ITestFile> testFiles, XmlDocument jobValidatorTemplate)
        {
            return new ComplianceValidatorResults();
        }
        /// <summary>
        /// No online-report button is offered; the host receives null.
        /// </summary>
        public ButtonItem GetGenerateOnlineReportButton()
        {
            return null;
        }
        /// <summary>
        /// This function checks whether to display a specific datatable to particular type of measurements
        /// </summary>
        /// <param name="measurements"></param>
        /// <returns>bool</returns>
        internal static bool DisplayElementsTable(List<IMeasurement> measurements)
        {
            bool result = false;
            // True only for exactly one measurement whose reader object is an OlmMeasurement not
            // of type "Fiber Ranger". An empty list or two measurements give false, as does a
            // single measurement read by another reader; a null list throws on Count.
            if (measurements.Count != 1)
            {
                return false;
            }
            if (measurements[0].MeasurementReaderObject is OlmMeasurement olmMeasurement && !olmMeasurement.IsMeasurementType("Fiber Ranger"))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// ExcelReportingServices and ReportingServices get two separate ReportingServices
        /// instances, and FileServices is constructed with this plug.
        /// </summary>
        private void InitHelperProperties()
        {
            FileServices = new FileServices(this);
            FileMatchingInformation = new FileMatchingInformation();
            ProjectPropertiesServices = new ProjectPropertiesServices();
            ExcelReportingServices = new ReportingServices();
            ViewControllerServices = new ViewControllerServices();
            SaveFileServices = new SaveFileService();
            ReportingServices = new ReportingServices();
        }

        /// <summary>
        /// Registers one entry: the .olx extension, measurement type "OFM", one file-dialog filter
        /// of the form "&lt;resource text&gt; (*.olx)|*.olx" mapped to MeasurementDirection.Bidir,
        /// and the Business and Property fields of application.
        /// </summary>
        private void InitSupportedMeasurementInfo()
        {
            SupportedMeasurementTypeInfo supportedInfo = new SupportedMeasurementTypeInfo
            {
                Name = Ofm.Properties.Resources.OFM
            };
            supportedInfo.SupportedExtensions.Add(".olx");
            supportedInfo.SupportedMeasurementType = "OFM";
            supportedInfo.SupportedFilterIndex.Add(Ofm.Properties.Resources.OfmFiles + " (*.olx)|*.olx", MeasurementDirection.Bidir);
            List<FieldOfApplication> suppFoa = new List<FieldOfApplication> { FieldOfApplication.Business, FieldOfApplication.Property };
            // The host gets a copy, so later changes to suppFoa would not reach it.
            supportedInfo.SupportedFoa = new List<FieldOfApplication>(suppFoa);
            SupportedMeasurementInfo.Add(supportedInfo);
        }

        private void InitSupportedMeasurementCombination()
        {
            // The same "OFM" string that the settings handlers compare MeasurementType against.
            SupportedMeasurementCombination.Add("OFM");
        }

        private static void ApplicationSetting_FileMatchingIdentifiersChanged(object sender, MatchingEventArgs e)
        {
            // The two flags are checked separately, so one event can update both the identifiers
            // and the inverted-matching support.
            if (e.MatchingIdentifiersChanged)
            {
                MatchingIdentifiersOperations.UpdateIdentifiers();
            }

            if (e.InvertedMatchingSupportChanged)
            {
                MatchingIdentifiersOperations.UpdateInvertedMatchingSupport();
            }
        }
        private static void ApplicationSetting_ShowTimeDifferenceChanged(object sender, ShowTimeDifferenceChangedEventArgs e)
        {
            // Both time settings share one routine and differ only in the Field name; unlike the
            // distance-unit handler, no view refresh follows.
            TimeDifferenceTimeFormat_Changed(new Field("SHOWTIMEDIFFERENCE",  "SHOWTIMEDIFFERENCE"));
        }

        private static void ApplicationSetting_TimeFormatChanged(object sender, SelectedTimeFormatChangedEventArgs e)
        {
            TimeDifferenceTimeFormat_Changed(new Field("TIMEFORMAT", "TIMEFORMAT"));
        }

        private static void TimeDifferenceTimeFormat_Changed(Field field)
        {
            // Filters opened measurements by exact "OFM" type and lets each apply the change named
            // by field.
            foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowServices.OpenedMeasurements.Where(measurement => measurement.MeasurementType.Equals("OFM")))
            {
                measurement.UpdateMeasurements(field);
            }
        }

        public Bitmap GetPlugIcon(string fileExtension)
        {
            // Returns no icon for any extension.
            return null;
        }

        public IMeasurementJobValidator GetValidatorInfo()
        {
            // No job validator is provided.
            return null;
        }
    }
}
