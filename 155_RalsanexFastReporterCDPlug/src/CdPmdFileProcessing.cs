using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Optical.GenericSignalProcessing;
using Ralsanex.Kernos.Optical.GenericSignalProcessing.Models;
using Ralsanex.Otdr;
using Ralsanex.Otdr.CD;
using Ralsanex.Kernos.Optical.Otdr;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.CdPlug.Properties;
using Ralsanex.FastReporter.CdPmd;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Properties = Ralsanex.FastReporter.CdPlug.Properties;
using System.Resources;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.ApplicationSettingEventArgs;
using Ralsanex.Kernos.Optical.GenericSignalProcessing.Enums;

namespace Ralsanex.FastReporter.CDPlug
{
    /// <summary>
    /// Processing the State of the CD Plug
    /// </summary>
    class CdPmdFileProcessing
    {
        #region Private Variables

        /// <summary>
        /// Single shared settings instance; every menu handler and property below reads and writes
        /// it, so a change made anywhere is seen everywhere and only persists once Save is called.
        /// </summary>
        public static Properties.CDPMDPlugSettings CdPmdPlugSettings = new CDPMDPlugSettings();
        
        /// <summary>
        /// Reads all necessary settings and resource values from the host
        /// </summary>
        private static readonly IFastReporterServicesProvider FastReporterHaServices = ServiceRepository.FastReporterHaService;

        #endregion Private Variables

        #region Public Variables
        /// <summary>
        /// These item fields are reassigned each time GetCDTableWavelengthToolStripItem runs, so
        /// they always refer to the most recently built menu, not to earlier copies.
        /// </summary>
        private static ToolStripItem acquisition;
        private static ToolStripItem onenm;
        private static ToolStripItem fiftyGigaHertzs;
        private static ToolStripItem hundredGigaHertzs;
        private static ToolStripItem twoHundredGigaHertzs;
        /// <summary>
        /// Captured once when the class is first touched, so a later time zone change on the
        /// machine is not seen here.
        /// </summary>
        private static System.TimeZone localZone = System.TimeZone.CurrentTimeZone;
        
        /// <summary>
        /// Delegate for showing and hiding the lambda zero grid.
        /// </summary>
        /// <param name="showLambdaZeroGrid">if set to <c>true</c> [show lambda zero grid].</param>
        public delegate void CDViewShowLambdaZeroGrid(bool showLambdaZeroGrid);

        /// <summary>
        /// Content of all resources
        /// </summary>
        public static ResourceManager ResourceManager;

        /// <summary>
        /// Subscribed in the static constructor; raised only when a CD measurement is the first
        /// selected one.
        /// </summary>
        public static event CDViewShowLambdaZeroGrid OnCDViewShowLambdaZeroGrid;

        /// <summary>
        /// Invoked without a null check in SetCoefficient, so it relies on the static constructor
        /// having attached a handler.
        /// </summary>
        public static event EventHandler OnCDViewIsCoefficientEnabled;

        public static System.Drawing.Point CDPropertiesLocation;
        #endregion Public Variables
        #region Constructor
        /// <summary>
        /// Initializes the <see cref="CdPmdFileProcessing"/> class.
        /// </summary>
        static CdPmdFileProcessing()
        {
            // Starts at the origin (0,0); nothing in this class moves it.
            CDPropertiesLocation = new System.Drawing.Point();
            // Handlers are attached in the static constructor so they exist before any menu click
            // can raise the events, and are attached exactly once per process.
            OnCDViewShowLambdaZeroGrid += new CDViewShowLambdaZeroGrid(CDSummaryTabPage.CDViewSettings_OnCDViewShowLambdaZeroGrid);
            OnCDViewIsCoefficientEnabled += new EventHandler(CDSummaryTabPage.CDPMDFileProcessing_OnCDViewIsCoefficientEnabled);
            // Resolved from the host service provider on first use of the class; the host services
            // must be registered before this type is touched.
            ResourceManager = FastReporterHaServices.GetService<ResourceManager>();
        }
        #endregion Constructor

        #region Public Properties
        /// <summary>
        /// Gets or sets a value indicating whether [execution for first time].
        /// </summary>
        /// <value><c>true</c> if [execution for first time]; otherwise, <c>false</c>.</value>
        public bool ExecutionForFirstTime
        {
            // Pass-through to the shared settings; the value is not saved until Save is called on
            // the settings.
            get { return CdPmdPlugSettings.ExecutionForFirstTime; }
            set { CdPmdPlugSettings.ExecutionForFirstTime = value; }
        }

        /// <summary>
        /// Each time we start the plug-in this variable shows whether the Coefficient is enabled or not.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if coefficient; otherwise, <c>false</c>.
        /// </value>
        public bool Coefficient
        {
            // Pass-through to the shared settings; not persisted until Save is called.
            get { return CdPmdPlugSettings.Coefficient; }
            set { CdPmdPlugSettings.Coefficient = value; }
        }

        /// <summary>
        /// Each time we start the plug-in this indicates whether the Lambda Zero is enabled or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show lambda zero grid]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowLambdaZeroGrid
        {
            // Pass-through to the shared settings; not persisted until Save is called.
            get { return CdPmdPlugSettings.ShowLambdaZeroGrid; }
            set { CdPmdPlugSettings.ShowLambdaZeroGrid = value; }
        }

        /// <summary>
        /// Each time we start the plug-in this indicates which Table Wavelength is enabled or not.
        /// </summary>
        /// <value>The table wave length.</value>
        public string TableWaveLength
        {
            // Expected to hold one of the item names measureWavelength, nm, ITU50, ITU100 or
            // ITU200; any other value leaves every item unchecked.
            get { return CdPmdPlugSettings.TableWaveLength; }
            set { CdPmdPlugSettings.TableWaveLength = value; }
        }
        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// one, two, fifty, hundred or twoHundred for waveLength option.
        /// </summary>
        /// <returns></returns>
        public static ToolStripItem GetCDTableWavelengthToolStripItem()
        {
            // The Name is the key that CDView_DropDownOpening uses to find this submenu, so it
            // must stay "tableWavelength".
            ToolStripMenuItem tableWavelength = new ToolStripMenuItem(Resource.tableWavelength);
            tableWavelength.Name = "tableWavelength";

            // The five items must be created before SetCdTableWavelengthMenuStatus runs, since it
            // casts and checks the fields these calls fill.
            GetCDTableWavelengthAcquisitionToolStripItem(tableWavelength);
            getCDTableWavelengthOneNmToolStripItem(tableWavelength);
            GetCDTableWavelengthFiftyGigaHertzsToolStripItem(tableWavelength);
            GetCDTableWavelengthHundredGigaHertzsToolStripItem(tableWavelength);
            GetCDTableWavelengthTwoHundredGigaHertzsToolStripItem(tableWavelength);
            // Only sets one item checked; it does not clear the others, which works because the
            // items were just created unchecked.
            SetCdTableWavelengthMenuStatus();
            
            // All five items share one handler, which tells them apart by the sender's Name.
            acquisition.Click += new EventHandler(tableWavelength_Click);
            onenm.Click += new EventHandler(tableWavelength_Click);
            fiftyGigaHertzs.Click += new EventHandler(tableWavelength_Click);
            hundredGigaHertzs.Click += new EventHandler(tableWavelength_Click);
            twoHundredGigaHertzs.Click += new EventHandler(tableWavelength_Click);

            return tableWavelength;
        }

        /// <summary>
        /// Matches the saved value against the item Names; an unknown or null value checks nothing.
        /// </summary>
        private static void SetCdTableWavelengthMenuStatus()
        {
            // A null value falls through the switch without matching, so no item is checked.
            string menuName = CdPmdPlugSettings.TableWaveLength;
            switch (menuName)
            {
                case "measureWavelength":
                    ((ToolStripMenuItem)acquisition).Checked = true;
                    break;
                case "nm":
                    ((ToolStripMenuItem)onenm).Checked = true;
                    break;
                case "ITU50":
                    ((ToolStripMenuItem)fiftyGigaHertzs).Checked = true;
                    break;
                case "ITU100":
                    ((ToolStripMenuItem)hundredGigaHertzs).Checked = true;
                    break;
                case "ITU200":
                    ((ToolStripMenuItem)twoHundredGigaHertzs).Checked = true;
                    break;
            }
        }

        /// <summary>
        /// The Name doubles as the persisted setting value, so renaming it breaks restoring a saved
        /// choice.
        /// </summary>
        private static void GetCDTableWavelengthTwoHundredGigaHertzsToolStripItem(ToolStripItem tableWavelength)
        {
            twoHundredGigaHertzs = new ToolStripMenuItem("200 GHz");
            // Must equal the "ITU200" case in SetCdTableWavelengthMenuStatus and
            // CDView_DropDownOpening.
            twoHundredGigaHertzs.Name = "ITU200";
            ((ToolStripMenuItem)tableWavelength).DropDownItems.Add(twoHundredGigaHertzs);
        }

        private static void GetCDTableWavelengthHundredGigaHertzsToolStripItem(ToolStripItem tableWavelength)
        {
            hundredGigaHertzs = new ToolStripMenuItem("100 GHz");
            // Must equal the "ITU100" cases elsewhere in this class.
            hundredGigaHertzs.Name = "ITU100";
            ((ToolStripMenuItem)tableWavelength).DropDownItems.Add(hundredGigaHertzs);
        }

        private static void GetCDTableWavelengthFiftyGigaHertzsToolStripItem(ToolStripItem tableWavelength)
        {
            fiftyGigaHertzs = new ToolStripMenuItem("50 GHz");
            // Must equal the "ITU50" cases elsewhere in this class.
            fiftyGigaHertzs.Name = "ITU50";
            ((ToolStripMenuItem)tableWavelength).DropDownItems.Add(fiftyGigaHertzs);
        }

        private static void getCDTableWavelengthOneNmToolStripItem(ToolStripItem tableWavelength)
        {
            onenm = new ToolStripMenuItem("1 nm");
            // Must equal the "nm" cases elsewhere in this class.
            onenm.Name = "nm";
            ((ToolStripMenuItem)tableWavelength).DropDownItems.Add(onenm);
        }

        private static void GetCDTableWavelengthAcquisitionToolStripItem(ToolStripItem tableWavelength)
        {
            acquisition = new ToolStripMenuItem(Resource.measureWavelength);
            // Must equal the "measureWavelength" cases elsewhere in this class.
            acquisition.Name = "measureWavelength";
            ((ToolStripMenuItem)tableWavelength).DropDownItems.Add(acquisition);
        }

        /// <summary>
        /// Gets the show lambda zero menu item.
        /// </summary>
        /// <returns></returns>
        public static ToolStripItem GetShowLambdaZeroMenuItem()
        {
            ToolStripItem showLambdaZeroMenuItem = new ToolStripMenuItem(Resource.showLambdaZero);
            showLambdaZeroMenuItem.Name = "showLambdaZero";

            // The check state mirrors the saved flag; SetShowLambdaZeroStatus(sender) later flips
            // the check state and the flag together.
            if (CdPmdPlugSettings.ShowLambdaZeroGrid == true)
            {
                ((ToolStripMenuItem)showLambdaZeroMenuItem).Checked = true;
            }
            else if (CdPmdPlugSettings.ShowLambdaZeroGrid == false)
            {
                ((ToolStripMenuItem)showLambdaZeroMenuItem).Checked = false;
            }

            // The click toggles, saves, then notifies the view.
            showLambdaZeroMenuItem.Click += new EventHandler(showLambdaZero_Click);

            return showLambdaZeroMenuItem;
        }

        /// <summary>
        /// Gets the coefficient menu item.
        /// </summary>
        /// <returns></returns>
        public static ToolStripItem GetCoefficientMenuItem()
        {
            // The Name is the key CDView_DropDownOpening uses to find this item, so it must stay
            // "Coefficient".
            ToolStripItem coefficientMenuItem = new ToolStripMenuItem(Resource.Coefficient);
            coefficientMenuItem.Name = "Coefficient";

            // On first run the coefficient is forced off and the first-run flag cleared, and both
            // are saved so this reset happens only once.
            if (CdPmdPlugSettings.ExecutionForFirstTime)
            {
                ((ToolStripMenuItem)coefficientMenuItem).Checked = false;
                CdPmdPlugSettings.Coefficient = false;
                CdPmdPlugSettings.ExecutionForFirstTime = false;
                // Saved right away so a crash before any other save does not repeat the first-run
                // reset.
                CdPmdPlugSettings.Save();
            }
            else if (CdPmdPlugSettings.Coefficient == true)
            {
                ((ToolStripMenuItem)coefficientMenuItem).Checked = true;
            }
            else if (CdPmdPlugSettings.Coefficient == false)
            {
                ((ToolStripMenuItem)coefficientMenuItem).Checked = false;
            }

            // No Click handler is attached here; Coefficient_Click must be wired by the caller.
            return coefficientMenuItem;
        }

        #region SetCdPmdSettings
        /// <summary>
        /// Sets the CD PMD settings.
        /// </summary>
        /// <param name="cdDisplayWavelength">The cd display wavelength.</param>
        internal static void SetCdPmdSettings(string cdDisplayWavelength)
        {
            // Fetched before the early return, so the lookup runs even when nothing changes.
            IResultWindowServices resultWindowService = ServiceRepository.FastReporterHaService.GetService<IResultWindowServices>();
            // Selecting the already active spacing is a no-op, which skips the save and the full
            // grid rebuild.
            if (CdPmdPlugSettings.TableWaveLength == cdDisplayWavelength)
            {
                return;
            }

            CdPmdPlugSettings.TableWaveLength = cdDisplayWavelength;
            // Persisted before rebuilding so the rebuilt tables read the new spacing.
            CdPmdPlugSettings.Save();

            List<IMeasurement> selectedMeasurements = GetSelectedMeasurements();
            // Only the first selected measurement decides whether the CD pages are refreshed.
            if (selectedMeasurements.Count > 0 && selectedMeasurements[0].MeasurementType == "CD")
            {
                // This collection is filled but not used further in this method.
                ThresholdItemCollection threshold = new ThresholdItemCollection();
                if (selectedMeasurements[0].MeasurementThresholds.Count > 0)
                {
                    // The indexer is only reached when at least one threshold exists; it assumes a
                    // threshold with the dispersion name is among them.
                    threshold.Add(
                        selectedMeasurements[0].MeasurementThresholds[Resource.DispersionThresholdName]);
                }

                // Update Eventhandler for context menu
                CDResultTabPage.BuildContextMenu();

                // Rebuild the whole CD grid and update the HA.
                selectedMeasurements[0].UpdateMeasurements(
                    new Field("tableWavelength", string.Empty));

                //Update CD ResultPage
                CDResultTabPage cdResultTabPage =
                    (CDResultTabPage)resultWindowService.GetTabPage("CD ResultTabPage");
                // The tab may not exist when no CD page has been created yet.
                if (cdResultTabPage != null)
                {
                    // Only the visible tab is rebuilt now; a hidden one is flagged so it refreshes
                    // when shown, avoiding work on pages the user cannot see.
                    if (resultWindowService.SelectedTabPage is CDResultTabPage)
                    {
                        cdResultTabPage.UpdateTabPage(selectedMeasurements);
                    }
                    else
                    {
                        cdResultTabPage.IsUpdateRequired = true;
                    }
                }

                //Update CD Summary page
                CDSummaryTabPage cdSummaryTabPage =
                    (CDSummaryTabPage)resultWindowService.GetTabPage("CD SummaryTabPage");

                // Same deferred refresh rule as the result page.
                if (cdSummaryTabPage != null)
                {
                    if (resultWindowService.SelectedTabPage is CDSummaryTabPage)
                    {
                        cdSummaryTabPage.UpdateTabPage(selectedMeasurements);
                    }
                    else
                    {
                        cdSummaryTabPage.IsUpdateRequired = true;
                    }
                }
            }
        }
        #endregion SetCdPmdSettings

        #region BuildCDResultTable
        /// <summary>
        /// Builds the CD result table.
        /// </summary>
        /// <param name="cdMeasure">The CD measure.</param>
        /// <param name="step">The step.</param>
        /// <param name="dispersion">The dispersion.</param>
        public static void BuildCDResultTable(CDMeasure cdMeasure, string step, ThresholdItemCollection dispersion)
        {
            // Builds one table from the given step and thresholds; it is only attached to the UI
            // when exactly one CD measurement is selected.
            BuildCDResultTable buildCDResultTable = new BuildCDResultTable(cdMeasure);
            ResultDataTableCollection measureResultData = new ResultDataTableCollection();
            measureResultData.Add(buildCDResultTable.BuildCDTable(cdMeasure,
                step, dispersion, true));

            List<IMeasurement> selectedMeasurements = GetSelectedMeasurements();
            // With zero or several measurements selected, the built table is discarded.
            if (selectedMeasurements.Count == 1 &&
                ((ISelectionService)FastReporterHaServices.GetService<IMeasurementWindowServices>()).
                    SelectedType == "CD")
            {
                // Means, if it is single-ended measurement
                if (cdMeasure is SingleEndedCD)
                {
                    // Both branches do the same thing today, so single-ended and other measures
                    // are handled alike.
                    CDResultTabPage.SetProcessedDataSource(
                        measureResultData);
                    selectedMeasurements[0].MeasurementResultData = measureResultData;
                }
                else
                {
                    CDResultTabPage.SetProcessedDataSource(measureResultData);
                    selectedMeasurements[0].MeasurementResultData = measureResultData;
                }
            }
        }
        #endregion BuildCDResultTable

        #region GetSelectedMeasurements
        /// <summary>
        /// Gets the selected measurement.
        /// </summary>
        /// <returns></returns>
        public static List<IMeasurement> GetSelectedMeasurements()
        {
            // The window service is cast to the selection interface, so the host must implement
            // both on one object.
            return ((IMeasurementSelectionService)
                FastReporterHaServices.GetService<IMeasurementWindowServices>()).
                SelectedMeasurements;
        }
        #endregion GetSelectedMeasurement

        #region GetSelectedMeasurementType
        /// <summary>
        /// Gets the type of the selected measurement.
        /// </summary>
        /// <returns></returns>
        public static string GetSelectedMeasurementType()
        {
            // Same cast as GetSelectedMeasurements.
            return ((ISelectionService)
                FastReporterHaServices.GetService<IMeasurementWindowServices>()).
                SelectedType;
        }
        #endregion GetSelectedMeasurementType

        #region TransformValue
        /// <summary>
        /// Transforms the value to a needed unit.
        /// </summary>
        /// <param name="currentValue">The current value.</param>
        /// <param name="unit">The unit.</param>
        /// <returns></returns>
        public static double TransformValueByMeters(double currentValue, Unit unit)
        {
            // Converts from meters into the given unit; for example 1500 meters into Unit.km
            // gives 1.5.
            return Ralsanex.Kernos.Convert.ToUnit(currentValue, (int)Unit.m, (int)unit);
        }
        #endregion

        #region GetFiberLengthUnit
        /// <summary>
        /// Gets the fiber length unit by its first char.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <returns></returns>
        public static string GetFiberLengthUnit(Unit unit)
        {
            // Unknown units fall back to "km", matching GetEnumUnit's fallback to Unit.km.
            switch (unit)
            {
                case (Unit.km):
                    return "km";
                case (Unit.m):
                    return "m";
                case (Unit.mi):
                    return "mi";
                case (Unit.ft):
                    return "ft";
                case (Unit.kft):
                    return "kft";
                default:
                    return "km";
            }
        }
        #endregion

        #region GetFiberLengthSignificantNumber
        /// <summary>
        /// Gets the number of significant digits of a fiber length in the given unit.
        /// </summary>
        /// <param name="lengthSignificantNumber">The significant numbers per length unit.</param>
        /// <param name="unit">The unit.</param>
        /// <returns></returns>
        public static int GetFiberLengthSignificantNumber(LengthSignificantNumber lengthSignificantNumber, Unit unit)
        {
            // Unknown units fall back to the kilometer digit count, consistent with the other unit
            // lookups.
            switch (unit)
            {
                case (Unit.km):
                    return lengthSignificantNumber.LengthKilometer;
                case (Unit.m):
                    return lengthSignificantNumber.LengthMeter;
                case (Unit.mi):
                    return lengthSignificantNumber.LengthMile;
                case (Unit.ft):
                    return lengthSignificantNumber.LengthFeet;
                case (Unit.kft):
                    return lengthSignificantNumber.LengthKft;
                default:
                    return lengthSignificantNumber.LengthKilometer;
            }
        }
        #endregion GetFiberLengthSignificantNumber

        #region TransformValue
        /// <summary>
        /// Transforms the value to a value in meters.
        /// </summary>
        /// <param name="currentValue">The current value.</param>
        /// <param name="unit">The unit.</param>
        /// <returns></returns>
        public static double TransformValueToMeters(double currentValue, Unit unit)
        {
            // The inverse of TransformValueByMeters; for example 1.5 in Unit.km gives 1500
            // meters.
            return Ralsanex.Kernos.Convert.ToUnit(currentValue, (int)unit, (int)Unit.m);
        }
        #endregion

        #region GetEnumUnit
        /// <summary>
        /// Gets the enum unit.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <returns></returns>
        public static Unit GetEnumUnit(string unit)
        {
            // Exact, case-sensitive match; "KM" or an empty string both map to Unit.km.
            switch (unit)
            {
                case "km":
                    return Unit.km;
                case "m":
                    return Unit.m;
                case "mi":
                    return Unit.mi;
                case "ft":
                    return Unit.ft;
                case "kft":
                    return Unit.kft;
                default:
                    return Unit.km;
            }
        }
        #endregion GetEnumUnit

        #region HA Event Handlers
        /// <summary>
        /// Handles the <see cref="E:TimeFormatChanged"/> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="SelectedTimeFormatChangedEventArgs"/>
        /// instance containing the event data.</param>
        public static void ApplicationSetting_TimeFormatChanged(object sender,
            SelectedTimeFormatChangedEventArgs e)
        {
            // Measurements without built data get a full build, since a field update has nothing
            // to refresh.
            IMeasurementWindowServices measurementWindowService =
                FastReporterHaServices.GetService<IMeasurementWindowServices>();
            //- change the display time format
            Field field = new Field("TIMEFORMAT", "TIMEFORMAT");

            foreach (IMeasurement measurement in
                measurementWindowService.OpenedMeasurements)
            {
                if (measurement.MeasurementType == "CD")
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
        }

        /// <summary>
        /// Handles the <see cref="E:FileMatchingIdentifiersChanged"/> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MatchingEventArgs"/> instance
        /// containing the event data.</param>
        public static void ApplicationSetting_FileMatchingIdentifiersChanged(object sender,
            MatchingEventArgs e)
        {
            // Nothing is recomputed when the identifiers did not actually change.
            if (e.MatchingIdentifiersChanged)
            {
                //- Let all measurements calculate its Status/Match again.
                foreach (IMeasurement measurement in
                    FastReporterHaServices.GetService<IMeasurementWindowServices>().OpenedMeasurements)
                {
                    if (measurement.MeasurementType == "CD")
                    {
                        measurement.UpdateMatchingIdentifiers();
                    }
                }
            }
        }

        /// <summary>
        /// Handles the ApplicationSetting DistanceUnitChanged event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The  <see cref="SelectedDistanceUnitChangedEventArgs"/>
        /// instance containing the event data.</param>
        public static void ApplicationSetting_DistanceUnitChanged(object sender,
            SelectedDistanceUnitChangedEventArgs e)
        {
            // Opened CD measurements are refreshed first so the summary grid reads the new unit.
            bool isCdMeasurementSelected = false;
            IResultWindowServices resultWindowService = ServiceRepository.FastReporterHaService.GetService<IResultWindowServices>();
            List<IMeasurement> selectedMeasurements = new List<IMeasurement>();
            IMeasurementWindowServices measurementWindowService =
                FastReporterHaServices.GetService<IMeasurementWindowServices>();
            Field field = new Field("DISTANCEUNIT", "DISTANCEUNIT");

            foreach (IMeasurement measurement in
                measurementWindowService.OpenedMeasurements)
            {
                if (measurement.MeasurementType == "CD")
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

            // Collects every selected CD measurement, not only the first one.
            foreach (IMeasurement selectedMeasurement in measurementWindowService.SelectedMeasurements)
            {
                if (selectedMeasurement.MeasurementType == "CD")
                {
                    selectedMeasurements.Add(selectedMeasurement);
                    isCdMeasurementSelected = true;
                }
            }

            if (isCdMeasurementSelected)
            {
                CDSummaryTabPage cdSummaryTabPage = (CDSummaryTabPage)resultWindowService.GetTabPage("CD SummaryTabPage");
                // The summary grid is refreshed only while the current selection type is CD; there
                // is no deferred flag on this path.
                if (cdSummaryTabPage != null && measurementWindowService.SelectedType == "CD")
                {
                    CDSummaryTabPage.UpdateResultsAndTestSettingsGrid(selectedMeasurements);
                }
            }
        }

        /// <summary>
        /// Handles the ShowTimeDifferenceChanged event of the ApplicationSetting 
        /// control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ShowTimeDifferenceChangedEventArgs"/> 
        /// instance containing the event data.</param>
        public static void ApplicationSetting_ShowTimeDifferenceChanged(object sender,
            ShowTimeDifferenceChangedEventArgs e)
        {
            IMeasurementWindowServices measurementWindowService = 
                FastReporterHaServices.GetService<IMeasurementWindowServices>();
            // Fetched but not used in this handler.
            IFileWindowServices fileWindowService = FastReporterHaServices.GetService<IFileWindowServices>();
            
            Field details = new Field("SHOWTIMEDIFFERENCE", "SHOWTIMEDIFFERENCE");

            foreach (IMeasurement measurement in
                    measurementWindowService.OpenedMeasurements)
            {
                if (measurement.MeasurementType == "CD")
                {
                    if (measurement.MeasurementData.Count == 0)
                    {
                        measurement.BuildMeasurementData();
                    }
                    else
                    {
                        measurement.UpdateMeasurements(details);
                    }
                }
            }
        }
        #endregion HA Event Handlers

        #region RoundToPrecision
        /// <summary>
        /// Rounds to precision.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="precisionDigits">The precision digits.</param>
        /// <returns></returns>
        public static double RoundToPrecision(double value, Int16 precisionDigits)
        {
            // Rounds down to the given number of decimals; for example 2.346 with 2 digits rounds
            // to 2.35, which is above the value, so 0.01 is subtracted to give 2.34.
            double roundToPrecision = System.Math.Round(value, precisionDigits);

            // When rounding did not go above the value, the rounded result is already the floor at
            // this precision.
            if ((value - roundToPrecision) >= 0)
            {
                return roundToPrecision;
            }
            // Floating error can leave results such as 2.3399999999999999 instead of exactly 2.34.
            return roundToPrecision - System.Math.Pow(10, -precisionDigits);
        }

        #endregion RoundToPrecision
        #endregion Public Methods
        #region Private Methods
        /// <summary>
        /// Shows the lambda zero_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private static void showLambdaZero_Click(Object sender, EventArgs e)
        {
            // Order matters: flip the check and flag, persist, then notify the view with the saved
            // value.
            SetShowLambdaZeroStatus(sender);
            CdPmdPlugSettings.Save();
            SetShowLambdaZeroStatus();
        }

        /// <summary>
        /// Sets the Lambda Zero state of the plug-in.
        /// </summary>
        internal static void SetShowLambdaZeroStatus()
        {
            List<IMeasurement> selectedMeasurement = GetSelectedMeasurements();
            // The view is only told about the change when the first selected measurement is CD.
            if (selectedMeasurement.Count > 0 && selectedMeasurement[0].MeasurementType == "CD")
            {
                if (OnCDViewShowLambdaZeroGrid != null)
                {
                    OnCDViewShowLambdaZeroGrid(CdPmdPlugSettings.ShowLambdaZeroGrid);
                }
            }
        }

        /// <summary>
        /// Toggles only Checked and Unchecked; an Indeterminate item is left unchanged.
        /// </summary>
        private static void SetShowLambdaZeroStatus(Object sender)
        {
            switch (((ToolStripMenuItem)sender).CheckState)
            {
                case CheckState.Unchecked:
                    ((ToolStripMenuItem)sender).Checked = true;
                    CdPmdPlugSettings.ShowLambdaZeroGrid = true;
                    break;
                case CheckState.Checked:
                    ((ToolStripMenuItem)sender).Checked = false;
                    CdPmdPlugSettings.ShowLambdaZeroGrid = false;
                    break;
            }
        }
        #region tableWavelength_Click
        /// <summary>
        /// Handles a click on one of the table wavelength items.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private static void tableWavelength_Click(Object sender, EventArgs e)
        {
            // initially set all single enable  false
            for (int i = 0; i < ((ToolStripMenuItem)sender).Owner.Items.Count; i++)
            {
                ((ToolStripMenuItem)((ToolStripMenuItem)sender).Owner.Items[i]).Checked = false;
            }

            ((ToolStripMenuItem)sender).Checked = true;

            // Set selected Display Wavelength
            SetCdPmdSettings(((ToolStripMenuItem)sender).Name);

            // To redraw the cd trace
            List<IMeasurement> selectedMeasurement = GetSelectedMeasurements();
            // The graph is redrawn only for a single selected CD measurement.
            if (selectedMeasurement.Count == 1 &&
                selectedMeasurement[0].MeasurementType == "CD")
            {
                ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().
                    UpdateGraph(false);
            }

            PlugServices plugService =
                ServiceRepository.FastReporterHaService.GetService<PlugServices>();
            // The ribbon is refreshed only when the plug-in services are registered.
            if (plugService != null)
            {
                plugService.CdRibbonTab.ShowHideOptions();
            }
        }
        #endregion tableWavelength_Click

        #region Coefficient_Click
        /// <summary>
        /// A Click event handler for the Coefficient item.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        internal static void Coefficient_Click(Object sender, EventArgs e)
        {
            // Same order as the lambda zero click: toggle, persist, then refresh views.
            SetCoefficientStatus(sender);

            CdPmdPlugSettings.Save();

            SetCoefficient(sender, e);
        }

        #region SetCoefficient
        /// <summary>
        /// Sets the state of the Coefficient item.
        /// </summary>
        internal static void SetCoefficient(Object sender, EventArgs e)
        {
            List<IMeasurement> selectedMeasurement = GetSelectedMeasurements();

            // With nothing selected, only the summary tab refresh below runs.
            if (selectedMeasurement.Count > 0)
            {
                Field coefficientField = new Field("Plug Specific Field", "Plug Specific Field");   //Dummy Field so that the containing rows  are Updated
                // This list is built but not passed anywhere.
                List<Field> coefficientFieldList = new List<Field>(); 
                coefficientFieldList.Add(coefficientField); 
                OnCDViewIsCoefficientEnabled(sender, e);

                if (selectedMeasurement[0].MeasurementType == "CD")
                {
                    ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().
                        UpdateGraph(false);
                }

                // Every opened measurement's window info and every file's status are refreshed,
                // since the coefficient can change results beyond the selection.
                FastReporterHaServices.GetService<IMeasurementWindowServices>().UpdateMeasurementWindowInfo
                    (FastReporterHaServices.GetService<IMeasurementWindowServices>().OpenedMeasurements, null);

                CdPmdStatusCalculation.SetFileStatus
                    (FastReporterHaServices.GetService<IFileWindowServices>().OpenedFileList);
            }

            IResultWindowServices resultWindowService = ServiceRepository.FastReporterHaService.GetService<IResultWindowServices>();
            CDSummaryTabPage cdSummaryTabPage =
             (CDSummaryTabPage)resultWindowService.GetTabPage("CD SummaryTabPage");
            // Deferred refresh rule: update the visible summary now, flag a hidden one.
            if (cdSummaryTabPage != null)
            {
                if (resultWindowService.SelectedTabPage is CDSummaryTabPage)
                {
                    cdSummaryTabPage.UpdateTabPage(selectedMeasurement);
                }
                else
                {
                    cdSummaryTabPage.IsUpdateRequired = true;
                }
            }
        }
        #endregion SetCoefficient

        #region SetCoefficientStatus
        /// <summary>
        /// Sets the coefficient status.
        /// </summary>
        /// <param name="sender">The sender.</param>
        private static void SetCoefficientStatus(Object sender)
        {
            // Toggles only Checked and Unchecked; Indeterminate leaves both the item and the
            // setting as they are.
            switch (((ToolStripMenuItem)sender).CheckState)
            {
                case CheckState.Unchecked:
                    ((ToolStripMenuItem)sender).Checked = true;
                    CdPmdPlugSettings.Coefficient = true;
                    break;

                case CheckState.Checked:
                    ((ToolStripMenuItem)sender).Checked = false;
                    CdPmdPlugSettings.Coefficient = false;
                    break;
            }
        }

        #endregion SetCoefficientStatus

        #endregion Coefficient_Click

        /// <summary>
        /// Handles the CD context menu after its DropDown is opened.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        #region CDView_DropDownOpening
        public static void CDView_DropDownOpening(Object sender, EventArgs e)
        {
            //Enable context menu item options as like the Configuration 
            //- Enable Coefficient
            ((ToolStripMenuItem)((ToolStripMenuItem)sender).DropDownItems["Coefficient"]).Checked = CdPmdPlugSettings.Coefficient;

            // Clears every spacing item first so only the saved one ends up checked; the menu must
            // contain items named "Coefficient" and "tableWavelength".
            for (int i = 0; i < ((ToolStripMenuItem)((ToolStripMenuItem)sender).DropDownItems["tableWavelength"]).DropDownItems.Count; i++)
            {
                ((ToolStripMenuItem)((ToolStripMenuItem)((ToolStripMenuItem)sender).DropDownItems["tableWavelength"]).DropDownItems[i]).Checked = false;
            }
            // An unknown saved value leaves all spacing items unchecked.
            switch (CdPmdPlugSettings.TableWaveLength)
            {
                case "measureWavelength":
                    ((ToolStripMenuItem)((ToolStripMenuItem)((ToolStripMenuItem)sender).DropDownItems["tableWavelength"]).DropDownItems["measureWavelength"]).Checked = true;
                    break;
                case "nm":
                    ((ToolStripMenuItem)((ToolStripMenuItem)((ToolStripMenuItem)sender).DropDownItems["tableWavelength"]).DropDownItems["nm"]).Checked = true;
                    break;
                case "ITU50":
                    ((ToolStripMenuItem)((ToolStripMenuItem)((ToolStripMenuItem)sender).DropDownItems["tableWavelength"]).DropDownItems["ITU50"]).Checked = true;
                    break;
                case "ITU100":
                    ((ToolStripMenuItem)((ToolStripMenuItem)((ToolStripMenuItem)sender).DropDownItems["tableWavelength"]).DropDownItems["ITU100"]).Checked = true;
                    break;
                case "ITU200":
                    ((ToolStripMenuItem)((ToolStripMenuItem)((ToolStripMenuItem)sender).DropDownItems["tableWavelength"]).DropDownItems["ITU200"]).Checked = true;
                    break;
            }
        }
        #endregion CDView_DropDownOpening

        #region GetSemicolonSepString
        /// <summary>
        /// Getting Semicolon seperated string
        /// </summary>
        /// <param name="stringA">String to which semicolon needs to be added</param>
        /// <param name="stringB">String to be added after semicolon</param>
        /// <returns>Returns the semicolon seperated string</returns>
        public static string GetSemicolonSepString(string stringA, string stringB)
        {
            // Both arguments must be non-null, as Trim is called on each.
            string semicolonSepString = stringA.Trim();
            if (string.IsNullOrEmpty(semicolonSepString))
            {
                // The trimmed first string is empty, so stringB is returned untrimmed.
                semicolonSepString = stringB;
            }
            else if ((!string.IsNullOrEmpty(stringB.Trim()))  &&  (!semicolonSepString.Equals(stringB.Trim())))
            {
                semicolonSepString = semicolonSepString + "; " + stringB;
            }

            return semicolonSepString;
        }
        #endregion
        #region GetSupportedMeasurementType
        /// <summary>
        /// Get supported measurement type
        /// </summary>
        /// <returns>supported measurement type</returns>
        internal static List<string> GetSupportedMeasurementType()
        {
            // Only types whose flag is true are returned; the list is empty when none are enabled.
            IApplicationSetting applicationSetting = ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>();
            List<string> supportedMeasurement = new List<string>();

            foreach (KeyValuePair<SupportedMeasurementTypeInfo, Boolean> supportedMeasurementType in applicationSetting.SupportedMeasurements)
            {
                if (supportedMeasurementType.Value == true)
                {
                    supportedMeasurement.Add(supportedMeasurementType.Key.SupportedMeasurementType);
                }
            }
            return supportedMeasurement;
        }
        #endregion
        #endregion Private Methods
    }
}
