/*
 * Registers OLTS support with the host application as a UI plug-in service. The constructor fills
 * the supported measurement names and a single type info entry listing extensions, a dialog filter
 * and the Certification field of application. It then creates the OltsProperties instance and
 * builds the helper services. One FileServices object backs both FileServices and
 * SaveFileServices, and one ReportingServices object backs both reporting interfaces. InitPlug
 * must be called after FastReporterHaServiceProvider has been set: it publishes the provider to
 * ServiceRepository, subscribes to application setting changes and to measurement-order changes,
 * and registers this instance as a service. The setting handlers rebuild or update data for open
 * OLTS-family measurements and then refresh the view.
 */
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Common;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.OltsPlug.BL;
using Ralsanex.FastReporter.OltsPlug.Classes;
using Ralsanex.FastReporter.OltsPlug.UserInterface.Pages;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Xml;
using Ralsanex.FastReporter.ContractLayer.ApplicationSettingEventArgs;
using ApplicationSettingEventArgs = Ralsanex.FastReporter.ContractLayer.ApplicationSettingEventArgs;
namespace Ralsanex.FastReporter.OltsPlug
{
    #region Overview
    /// <summary>
    ///		PlugServices is the plug-in entry point for OLTS optical tester files.
    /// </summary>
    #endregion
    public sealed class PlugServices : IUiPlugService
    {
        #region Fields

        #region Supported Measurements
        /// <summary>
        ///		Supported measurement Combination included olts ,orl,loss
        /// </summary>
        public List<string> SupportedMeasurementCombination { get; } = [];
        /// <summary>
        ///     Gets the SupportedMeasurementInformationList.
        /// </summary>
        public List<SupportedMeasurementTypeInfo> SupportedMeasurementInfo { get; } = [];
        #endregion

        /// <summary>
        ///     Gets the priority of the plug-in.
        /// </summary>
        public int Priority { get; } = 4;

        /// <summary>
        ///     Using Online Report Button
        /// </summary>
        private ButtonItem btnOltsGenerateOnlineReport;
        #endregion Fields

        #region Constructor / Destructor
        /// <summary>
        ///     Initializes a new instance of the plug sevice.
        /// </summary>
        public PlugServices()
        {
            // The supported lists are filled before the helpers are created; FileServices receives
            // this instance in its constructor.
            InitSupportedMeasurementCombination();
            InitSupportedMeasurementInfo();
            OltsProperties.CreateInstance();
            InitHelperProperties();
        }
        #endregion Constructor / Destructor

        #region IPlugService Members
        /// <summary>
        /// These are assigned only in InitHelperProperties; the private setters stop callers from
        /// replacing them.
        /// </summary>
        public IFileServices FileServices { get; private set; }
        public IProjectPropertiesServices ProjectPropertiesServices { get; private set; }
        public IFileMatchingInformation FileMatchingInformation { get; private set; }
        public ISaveFile SaveFileServices { get; private set; }
        public IReportingServices ReportingServices { get; private set; }
        public IExcelReportingServices ExcelReportingServices { get; private set; }
        public IViewControllerServices ViewControllerServices { get; private set; }
        /// <summary>
        ///     Gets the Binary Icon of the Plug-In
        /// </summary>
        /// <param name="fileExtension">File Extension</param>
        /// <returns>Binary Icon</returns>
        public Bitmap GetPlugIcon(string fileExtension)
        {
            // Every extension gets the same image. A new Bitmap copy is made on each call, so the
            // caller owns it and should dispose it.
            return new Bitmap(Ralsanex.FastReporter.OltsPlug.Properties.Resource.OltsImage);
        }
        /// <summary>
        ///	unused temporarily
        /// </summary>
        /// <returns></returns>
        public IMeasurementJobValidator GetValidatorInfo()
        {
            // No validator is offered, so callers receive null.
            return null;
        }
        /// <summary>
        /// Not applicable for olts
        /// </summary>
        /// <param name="testFiles"></param>
        /// <param name="jobValidatorTemplate"></param>
        /// <returns></returns>
        public ComplianceValidatorResults ComplianceResultTable(List<ITestFile> testFiles, XmlDocument jobValidatorTemplate)
        {
            // Returns an empty results object rather than null, so callers can read it without a
            // null check.
            return new ComplianceValidatorResults();
        }
        /// <summary>
        ///	not applicable in Olts
        /// </summary>
        /// <param name="complianceValidatorResults"></param>
        /// <param name="testFiles"></param>
        /// <param name="jobValidatorTemplate"></param>
        /// <returns></returns>
        public ComplianceValidatorResults AutoCorrectComplianceErrors(ComplianceValidatorResults complianceValidatorResults, List<ITestFile> testFiles, XmlDocument jobValidatorTemplate)
        {
            // Returns null, unlike ComplianceResultTable, so callers must handle a null result
            // here.
            return null;
        }
        /// <summary>
        ///		Initialize the helper properites for Olts plugin like fileServices, fileMatchingInformation, projectPropertiesServices, reportingServices
        /// </summary>
        private void InitHelperProperties()
        {
            // A single instance serves both ExcelReportingServices and ReportingServices, so any
            // state it holds is shared by the two.
            ReportingServices reportingHelper = new ReportingServices();
            FileServices fileServicesHelper = new FileServices(this);
            FileServices = fileServicesHelper;
            SaveFileServices = fileServicesHelper;
            FileMatchingInformation = new FileMatchingInformation();
            ProjectPropertiesServices = new ProjectPropertiesServices();
            ExcelReportingServices = reportingHelper;
            ReportingServices = reportingHelper;
            ViewControllerServices = new ViewControllerServices();
        }

        /// <summary>
        ///		Gets the create online report Button in Report Tab
        /// </summary>
        /// <returns></returns>
        public ButtonItem GetGenerateOnlineReportButton()
        {
            // Each call creates a new button and overwrites the field, so
            // UpdateOnlineReportButtonStatus affects only the button created most recently. The
            // button starts disabled.
            btnOltsGenerateOnlineReport = new ButtonItem()
            {
                Name = "btnOltsGenerateOnlineReport",
                ButtonStyle = eButtonStyle.ImageAndText,
                ImagePosition = eImagePosition.Top,
                Text = Ralsanex.FastReporter.OltsPlug.Properties.Resource.OLTSHeader,
                Enabled = false,
                CanCustomize = true,
                Category = Ralsanex.FastReporter.Common.Properties.Resources.Category_ReportTab
            };

            // Clicking the button runs the static report generation; no instance state is
            // involved.
            btnOltsGenerateOnlineReport.Click += CreateOnLineReport_Click;
            IconManager.UpdateImages(btnOltsGenerateOnlineReport, "iOLTS Application Report.png", IconManager.IconSize.SIZE32x32);
            SuperTooltip superTooltip = new SuperTooltip();
            superTooltip.SetSuperTooltip(btnOltsGenerateOnlineReport, new SuperTooltipInfo(Ralsanex.FastReporter.OltsPlug.Properties.Resource.iOLTS_REPORT, "", Ralsanex.FastReporter.OltsPlug.Properties.Resource.iOLTS_REPORT, null, null, eTooltipColor.Blue));
            return btnOltsGenerateOnlineReport;
        }
        /// <summary>
        /// Reacts to a change in measurement order. If there is no OLTS table tab page, nothing
        /// happens. If that page is the selected tab, it is redrawn at once with the ordered
        /// selected measurements. Otherwise it is only flagged, so it can be updated when it is
        /// shown later.
        /// </summary>
        private void HaViewControllerService_MeasurementsOrderChanged(object sender,EventArgs e)
        {
            IResultWindowServices resultWindowServices = FastReporterHaServiceProvider.GetService<IResultWindowServices>();
            iOltsTablePage oltsReportTabPage = (iOltsTablePage)resultWindowServices.GetTabPage(nameof(iOltsTablePage));
            if(oltsReportTabPage==null)
            {
                return;
            }
            if(resultWindowServices.SelectedTabPage is iOltsTablePage)
            {
                oltsReportTabPage.UpdateTabPage(ServiceRepository.MeasurementWindowService.OrderedSelectedMeasurements);
            }
            else
            {
                oltsReportTabPage.IsUpdateRequired = true;
            }
        }
        /// <summary>
        ///  provides the enable and disable function to report tab button
        /// </summary>
        /// <param name="status"></param>
        internal void UpdateOnlineReportButtonStatus(bool status)
        {
            // The field stays null until GetGenerateOnlineReportButton has been called, so any
            // status change before that is silently ignored.
            if (btnOltsGenerateOnlineReport != null)
                btnOltsGenerateOnlineReport.Enabled = status;
        }
        /// <summary>
        ///		Initializes the supported Measurement Types
        /// </summary>
        private void InitSupportedMeasurementCombination()
        {
            // OLTS and ORL are literal names; the other three come from resource strings.
            SupportedMeasurementCombination.Add("OLTS");
            SupportedMeasurementCombination.Add("ORL");
            SupportedMeasurementCombination.Add(Ralsanex.FastReporter.OltsPlug.Properties.Resource.Loss);
            SupportedMeasurementCombination.Add(Common.Properties.Resources.Loss_MF);
            SupportedMeasurementCombination.Add(Common.Properties.Resources.Loss_MF_BDR);
        }

        
        /// <summary>
        ///     Initializes the supported Measurement Info
        /// </summary>
        private void InitSupportedMeasurementInfo()
        {
            // One type info entry covers seven extensions, and all of them share a single dialog
            // filter that is mapped to the Bidir direction.
            SupportedMeasurementTypeInfo oltsInfo = new SupportedMeasurementTypeInfo
            {
                Name = Ralsanex.FastReporter.OltsPlug.Properties.Resource.Olts
            };
            oltsInfo.SupportedExtensions.Add(".olts");
            oltsInfo.SupportedExtensions.Add(".olts2");
            oltsInfo.SupportedExtensions.Add(".oltsx");
            oltsInfo.SupportedExtensions.Add(".jolts");
            oltsInfo.SupportedExtensions.Add(".dat");
            oltsInfo.SupportedExtensions.Add(".cmax2");
            oltsInfo.SupportedExtensions.Add(".opm");
            // In the usual file dialog filter format, the text before the bar is the description
            // shown to the user, and the semicolon-separated patterns after it decide which files
            // are listed.
            oltsInfo.SupportedFilterIndex.Add(Ralsanex.FastReporter.OltsPlug.Properties.Resource.OltsFiles + " (*.olts;*.olts2;*.oltsx;*.jolts;*.opm;*.dat,*.cmax2)|*.olts;*.olts2;*.oltsx;*.jolts;*.opm;*.dat;*.cmax2", MeasurementDirection.Bidir);
            // Certification is the only field of application advertised for these files.
            List<FieldOfApplication> fieldOfApplicationsOlts = [FieldOfApplication.Certification];
            oltsInfo.SupportedFoa = new List<FieldOfApplication>(fieldOfApplicationsOlts);
            oltsInfo.SupportedMeasurementType = "OLTS";
            SupportedMeasurementInfo.Add(oltsInfo);
        }
        /// <summary>
        ///     Gets/Sets the property field HA Import Service Provider.
        /// </summary>
        public IFastReporterServicesProvider FastReporterHaServiceProvider { get; set; }

        /// <summary>
        ///     Initiates the plug-in.
        /// </summary>
        public void InitPlug()
        {
            // This must come first, because the line that registers the service and the event
            // handlers all go through ServiceRepository.FastReporterHaService.
            ServiceRepository.FastReporterHaService = FastReporterHaServiceProvider;
            ServiceRepository.ApplicationSetting.FileMatchingIdentifiersChanged += new ApplicationSettingEventArgs.FileMatchingIdentifiersChangedEventHandler(ApplicationSetting_FileMatchingIdentifiersChanged);
            ServiceRepository.ApplicationSetting.ShowTimeDifferenceChanged += new ApplicationSettingEventArgs.ShowTimeDifferenceChangedEventHandler(ApplicationSetting_ShowTimeDifferenceChanged);
            ServiceRepository.ApplicationSetting.TimeFormatChanged += new ApplicationSettingEventArgs.SelectedTimeFormatChangedEventHandler(ApplicationSetting_TimeFormatChanged);
            ServiceRepository.ApplicationSetting.DistanceUnitChanged += new ApplicationSettingEventArgs.SelectedDistanceUnitChangedEventHandler(ApplicationSetting_DistanceUnitChanged);
            
            // Registers this instance under the PlugServices type so other code can look it up;
            // the result of the following lookup is discarded.
            ServiceRepository.FastReporterHaService.AddService(this, typeof(PlugServices));
            _ = ServiceRepository.FastReporterHaService.GetService<IFileServicesExtended>();

            #region Service dependency
            // Without this subscription the OLTS table tab page would not follow changes to the
            // measurement order.
            ServiceRepository.HaViewControllerService.MeasurementsOrderChanged += new EventHandler(HaViewControllerService_MeasurementsOrderChanged);
            #endregion
        }

        /// <summary>
        ///     Updates the Column Header Information.
        /// </summary>
        private static void ApplicationSetting_DistanceUnitChanged(object sender, SelectedDistanceUnitChangedEventArgs e)
        {
            // The same Field instance is passed to every matching measurement's UpdateMeasurements
            // call.
            Field field = new Field("DISTANCEUNIT", "DISTANCEUNIT");

            foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowService.OpenedMeasurements)
            {
                // Only the listed file types are touched. A measurement with no measurement data
                // yet is built in full; one that already has data is only updated for this field.
                if (measurement.TestFile.FileType is "OLTS" or "OLTS Duplex" or "OLTS Bidir" or "OPM" or "JOB" or "Loss MF")
                {
                    if (measurement.MeasurementData.Count == 0)
                    {
                        measurement.BuildMeasurementData();
                    }
                    else
                    {
                        measurement.UpdateMeasurements(field);
                    }
                }
            }


            // RetainActiveTab is set only for the duration of this Refresh and reset straight
            // afterwards, so later refreshes behave normally.
            ServiceRepository.HaViewControllerService.RetainActiveTab = true;
            ServiceRepository.HaViewControllerService.Refresh(ServiceRepository.MeasurementWindowService.OpenedMeasurements);
            ServiceRepository.HaViewControllerService.RetainActiveTab = false;
        }

        /// <summary>
        ///     Updates the Column Header Information.
        /// </summary>
        private static void ApplicationSetting_TimeFormatChanged(object sender, SelectedTimeFormatChangedEventArgs e)
        {
            // Follows the same pattern as the distance-unit handler, but passes a TIMEFORMAT field
            // instead.
            Field field = new Field("TIMEFORMAT", "TIMEFORMAT");

            foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowService.OpenedMeasurements)
            {
                // This is the same set of file types as in the distance-unit handler, only listed
                // in a different order.
                if (measurement.TestFile.FileType is "OLTS" or "OLTS Duplex" or "OLTS Bidir" or "JOB" or "OPM" or "Loss MF")
                {
                    if (measurement.MeasurementData.Count == 0)
                    {
                        measurement.BuildMeasurementData();
                    }
                    else
                    {
                        measurement.UpdateMeasurements(field);
                    }
                }
            }

            // The flag is set and cleared around a single Refresh call, in the same way as in the
            // other setting handlers.
            ServiceRepository.HaViewControllerService.RetainActiveTab = true;
            ServiceRepository.HaViewControllerService.Refresh(ServiceRepository.MeasurementWindowService.OpenedMeasurements);
            ServiceRepository.HaViewControllerService.RetainActiveTab = false;
        }

        /// <summary>
        ///     Updates the Column Header Information.
        /// </summary>
        private static void ApplicationSetting_ShowTimeDifferenceChanged(object sender, ShowTimeDifferenceChangedEventArgs e)
        {
            // Follows the same pattern, passing a SHOWTIMEDIFFERENCE field.
            Field field = new Field("SHOWTIMEDIFFERENCE", "SHOWTIMEDIFFERENCE");

            foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowService.OpenedMeasurements)
            {
                if (measurement.TestFile.FileType is "OLTS" or "OLTS Duplex" or "OLTS Bidir" or "JOB" or "OPM" or "Loss MF")
                {
                    if (measurement.MeasurementData.Count == 0)
                    {
                        measurement.BuildMeasurementData();
                    }
                    else
                    {
                        measurement.UpdateMeasurements(field);
                    }
                }
            }

            // The active tab is kept only during this one refresh.
            ServiceRepository.HaViewControllerService.RetainActiveTab = true;
            ServiceRepository.HaViewControllerService.Refresh(ServiceRepository.MeasurementWindowService.OpenedMeasurements);
            ServiceRepository.HaViewControllerService.RetainActiveTab = false;
        }

        /// <summary>
        ///     Updates the toolbar information about Fiber Identification and Location Reference.
        /// </summary>
        private static void ApplicationSetting_FileMatchingIdentifiersChanged(object sender, MatchingEventArgs e)
        {
            // Notifications where the matching identifiers did not actually change are ignored.
            if (!e.MatchingIdentifiersChanged)
            {
                return;
            }

            // Unlike the other handlers, this one gets the window service from the provider rather
            // than from ServiceRepository. It also filters by MeasurementType, not by file type.
            foreach (IMeasurement measurement in ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>().OpenedMeasurements)
            {
                if (measurement.MeasurementType is "OLTS" or "Loss" or "ORL")
                {
                    measurement.UpdateMatchingIdentifiers();
                }
            }
        }

        /// <summary>
        ///     Create the online report
        /// </summary>
        private static void CreateOnLineReport_Click(object sender, EventArgs e)
        {
            // The report is built by a static call, so it does not depend on which PlugServices
            // instance created the button.
            StandardReport.GenerateReport();
        }
        #endregion IPlugService Members
    }
}
