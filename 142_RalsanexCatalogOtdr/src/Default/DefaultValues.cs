/*
 * Supplies the application's factory defaults as constants and read-only fields. These cover save
 * locations under the user's Personal folder, save and auto-save flags, default and allowed
 * durations, pass/fail thresholds with their permitted bounds, launch and receive settings, and
 * display options with their choice lists. They also hold one trace color per wavelength, with
 * report section defaults in the nested Report class. GetDefaultCustomDuration turns the default
 * duration list into a CustomDurations instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Ralsanex.Catalog.Otdr.Configurations;

namespace Ralsanex.Catalog.Otdr.Default
{
    /// <remarks>
    /// This is declared CLS noncompliant in order to work around a
    /// compiler issue where it generates a lot of "CLSCompliant(false)"
    /// attributes and then shows "Warning - Do 'CLSCompliant(false)'
    /// attributes parameters generate warnings, but methods?"
    /// </remarks>
    [System.CLSCompliant(false)]
    public static class DefaultValues
    {
        /// <summary>
        /// Evaluated once when the type is initialized. Path.Combine only builds the path and does
        /// not create the folder.
        /// </summary>
        public static readonly string DirectoryPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "OTDR");
        public static readonly FileFormat DefaultSaveFileFormat = FileFormat.DorlerexBellcore200;
        public static readonly FileFormat DefaultTestFlowSaveFileFormat = FileFormat.DorlerexBellcore200;
        public static readonly bool AlwaysSaveAsOnSave = false;
        public static readonly bool AutoSave = false;
        public static readonly bool AutoSaveOnlyIfPass = true;
        public static readonly bool AutoSwitch = true;
        public static readonly bool AutoSwitchOnlyIfPass = true;
        public static readonly bool AutomaticReportGeneration = false;

        /// <summary>
        /// These three paths point at the Personal folder itself, not at the OTDR subfolder that
        /// DirectoryPath uses.
        /// </summary>
        public static readonly string UnidirectionalAPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        public static readonly string UnidirectionalBPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        public static readonly string ReportPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        /// <summary>
        /// A const value is compiled into every assembly that reads it, so changing one needs those
        /// callers rebuilt. The static readonly fields above are read at run time instead.
        /// </summary>
        public const bool IncludeSpanEndLoss = true;
        public const bool IncludeSpanStartLoss = true;
        public const bool KeepSpanEnd = true;
        public const bool KeepSpanStart = true;
        public const bool ReflectiveEndOfFiberDetection = false;
        public const bool ShowFiberSection = true;
        public const bool ShowInjectionLevel = false;
        public const bool ShowCommentToolTip = false;
        public const int DefaultTabID = 2;

        /// <summary>
        /// Durations in seconds, in ascending order. GetDefaultCustomDuration adds them without
        /// sorting, so this order is the order of the default list.
        /// </summary>
        public static readonly int[] DefaultDurations = new int[] { 5, 10, 15, 30, 45, 60, 90, 120, 180 };
        /// <summary>
        /// Bounds for durations. The default list, from 5 to 180, lies inside them, and its first
        /// value sits at the minimum.
        /// </summary>
        public static readonly int MinimumDurations = 5;
        public static readonly int MaximumDurations = 999;

        /// <summary>
        /// Each threshold group pairs an SM and an MM default with shared MIN and MAX limits, and
        /// every default lies within its limits. For example, the connector loss defaults of 0.75
        /// fall between 0.015 and 5.
        /// </summary>
        public const double THRESHOLD_SM_CONNECTOR_LOSS = 0.75;
        public const double THRESHOLD_MM_CONNECTOR_LOSS = 0.75;
        public const double MIN_THRESHOLD_CONNECTOR_LOSS = 0.015;
        public const double MAX_THRESHOLD_CONNECTOR_LOSS = 5;

        /// <summary>
        /// Splitter loss has a single default with no SM or MM split.
        /// </summary>
        public const double THRESHOLD_SPLITTER_LOSS = 4.5;
        public const double MIN_THRESHOLD_SPLITTER_LOSS = 0.5;
        public const double MAX_THRESHOLD_SPLITTER_LOSS = 26;

        public const double THRESHOLD_SM_FIBER_SECTION_ATTENUATION = 0.0004;
        public const double THRESHOLD_MM_FIBER_SECTION_ATTENUATION = 0.0004;
        public const double MIN_THRESHOLD_FIBER_SECTION_ATTENUATION = 0;
        public const double MAX_THRESHOLD_FIBER_SECTION_ATTENUATION = 0.100;

        public const double THRESHOLD_SM_REFLECTANCE = -40;
        public const double THRESHOLD_MM_REFLECTANCE = -25;
        public const double MIN_THRESHOLD_REFLECTANCE = -80;
        public const double MAX_THRESHOLD_REFLECTANCE = 0;

        public const double THRESHOLD_SM_SPLICE_LOSS = 0.3;
        public const double THRESHOLD_MM_SPLICE_LOSS = 0.5;
        public const double MIN_THRESHOLD_SPLICE_LOSS = 0.015;
        public const double MAX_THRESHOLD_SPLICE_LOSS = 5;

        /// <summary>
        /// The span length defaults equal their minimum of 0. The span ORL defaults of 15 further
        /// down also equal their minimum.
        /// </summary>
        public const double THRESHOLD_SM_SPAN_LENGTH = 0;
        public const double THRESHOLD_MM_SPAN_LENGTH = 0;
        public const double MIN_THRESHOLD_SPAN_LENGTH = 0;
        public const double MAX_THRESHOLD_SPAN_LENGTH = 999999.9;

        public const double THRESHOLD_SM_SPAN_LOSS = 20;
        public const double THRESHOLD_MM_SPAN_LOSS = 12;
        public const double MIN_THRESHOLD_SPAN_LOSS = 0;
        public const double MAX_THRESHOLD_SPAN_LOSS = 99.999;

        public const double THRESHOLD_SM_SPAN_ORL = 15;
        public const double THRESHOLD_MM_SPAN_ORL = 15;
        public const double MIN_THRESHOLD_SPAN_ORL = 15;
        public const double MAX_THRESHOLD_SPAN_ORL = 70;

        public const double MIN_INJECTION_LEVEL = 0;
        public const double MAX_INJECTION_LEVEL = 64.0;

        /// <summary>
        /// Launch and receive start disabled, with the default length and event count at their
        /// minimums of 0.0 and 1. The event count may go up to 10.
        /// </summary>
        public const bool LaunchEnable = false;
        public const bool ReceiveEnable = false;
        public const double LaunchAndReceiveLength = 0.0;
        public const int LaunchAndReceiveEvent = 1;
        public const double MinLaunchAndReceiveLength = 0.0;
        public const double MaxLaunchAndReceiveLength = 999999.9;
        public const int MinLaunchAndReceiveEvent = 1;
        public const int MaxLaunchAndReceiveEvent = 10;

        public const Unit UnitDistance = Unit.km;
        public const Ralsanex.Catalog.Otdr.Configurations.PulseWidth PulseWidth = Configurations.PulseWidth.Time;
        public const TraceDisplayMode TraceDisplayMode = Configurations.TraceDisplayMode.Complete;

        public const bool Gridlines = true;
        public const bool InvertedColors = false;
        public const bool DisplayPreviewWindow = true;
        public const bool DisplayCustomColors = false;

        public const bool AllowUsingReferenceMeasurements = false;
        public const bool AutomateSequencer = false;

        /// <summary>
        /// In each of these pairs, the plain setting defaults to false and its Channels counterpart
        /// to true.
        /// </summary>
        public const bool ApplySettingsByWavelength = false;
        public const bool ApplySettingsByWavelengthChannels = true;

        public const bool UseHighResolution = false;
        public const bool FirstConnectorCheck = false;

        public const bool RemainInAutoSettings = false;
        public const bool RemainInAutoSettingsChannels = true;

        public const bool AutoSettings = false;
        public const bool AutoSettingsChannels = true;

        public const bool UseOptimizedRange = false;

        public const ChannelsFilterType DefaultChannelsFilterType = ChannelsFilterType.All;

        /// <summary>
        /// The first entry of each option list matches the default constant above: km, Time and
        /// Complete.
        /// </summary>
        public static readonly List<Unit> UnitDistances = new List<Unit>(new Unit[]
		{
			Unit.km, Unit.mi, Unit.UnitAirKilometer, Unit.UnitAirMile, Unit.kft
		});
        public static readonly List<PulseWidth> PulseWidths = new List<PulseWidth>(new PulseWidth[]
        {
            Configurations.PulseWidth.Time, Configurations.PulseWidth.Distance
        });
        public static readonly List<TraceDisplayMode> TraceDisplayModes = new List<Configurations.TraceDisplayMode>(new Configurations.TraceDisplayMode[]
        {
            Configurations.TraceDisplayMode.Complete, TraceDisplayMode.Span
        });
        /// <summary>
        /// Packs components from 0 to 255 into an int laid out as 0xAARRGGBB, with alpha fixed at
        /// 0xff. The unchecked block lets the uint literal 0xff000000 be cast to int, so Rgb(255,
        /// 128, 0) is 0xFFFF8000, which is -32768 as an int. A component above 255 would spill into
        /// the neighbouring byte.
        /// </summary>
        private static Func<int, int, int, int> Rgb = (r, g, b) => unchecked((int)0xff000000 | (r << 16) | (g << 8) | b);

        /// <summary>
        /// Keys are wavelengths in metres, the unit Channel.Wavelength returns, so 1550e-9 is 1550
        /// nm. The first entry has NaN in place of a wavelength. The list is not in ascending
        /// order: 1300 nm comes before 1270 nm.
        /// </summary>
        public static readonly TraceColorCollection TraceColors = new TraceColorCollection
		{
			new TraceColor(Double.NaN, Rgb(255, 128, 0)),
			new TraceColor(850e-9, Rgb(255, 0, 0)), // 850 nm
			new TraceColor(1300e-9, Rgb(128, 0, 128)), // 1300 nm
			new TraceColor(1270e-9, Rgb(173, 216, 230)), // 1270 nm
			new TraceColor(1290e-9, Rgb(222, 49, 99)), // 1290 nm
			new TraceColor(1310e-9, Rgb(0, 0, 255)), // 1310 nm
			new TraceColor(1330e-9, Rgb(255, 191, 0)), // 1330 nm
			new TraceColor(1350e-9, Rgb(0, 128, 0)), // 1350 nm
			new TraceColor(1370e-9, Rgb(0, 168, 107)), // 1370 nm
			new TraceColor(1383e-9, Rgb(0, 127, 255)), // 1383 nm
			new TraceColor(1390e-9, Rgb(0, 255, 255)), // 1390 nm
			new TraceColor(1410e-9, Rgb(0, 128, 128)), // 1410 nm
			new TraceColor(1430e-9, Rgb(200, 162, 200)), // 1430 nm
			new TraceColor(1450e-9, Rgb(8, 37, 103)), // 1450 nm
			new TraceColor(1470e-9, Rgb(255, 0, 255)), // 1470 nm
			new TraceColor(1490e-9, Rgb(237, 201, 175)), // 1490 nm
			new TraceColor(1510e-9, Rgb(192, 255, 0)), // 1510 nm
			new TraceColor(1530e-9, Rgb(210, 180, 140)), // 1530 nm
			new TraceColor(1550e-9, Rgb(0, 255, 0)), // 1550 nm
			new TraceColor(1570e-9, Rgb(72, 60, 50)), // 1570 nm
			new TraceColor(1590e-9, Rgb(150, 75, 0)), // 1590 nm
			new TraceColor(1610e-9, Rgb(128, 0, 0)), // 1610 nm
			new TraceColor(1625e-9, Rgb(255, 255, 0)), // 1625 nm

			// Ranges
			new TraceColor(1650e-9, Rgb(128, 0, 255)), // 1650 nm 
		};

        /// <summary>
        /// Report defaults enable every section and choose PDF output with all traces included.
        /// They are internal, so only this assembly reads them.
        /// </summary>
        internal static class Report
        {
            internal static readonly bool GlobalPassFail = true;
            internal static readonly bool GeneralInformation = true;
            internal static readonly bool Locations = true;
            internal static readonly bool Results = true;
            internal static readonly bool Graphic = true;
            internal static readonly bool Markers = true;
            internal static readonly bool EventTable = true;
            internal static readonly bool MacrobendTable = true;
            internal static readonly bool PassFailThresholds = true;
            internal static readonly bool TestParameters = true;
            internal static readonly bool TestSettings = true;
            internal static readonly ReportFileType FileType = ReportFileType.PDF;
            internal static readonly ReportIncludeTrace IncludeTrace = ReportIncludeTrace.All;
        }

        /// <summary>
        /// Each call returns a new instance. Values are added to the live list from the
        /// CustomDurationList getter, so they are not re-sorted and CustomDurationChanged is not
        /// raised. Each int becomes a TimeSpan of that many seconds, so 90 becomes 1 min 30 s.
        /// </summary>
        public static CustomDurations GetDefaultCustomDuration()
        {
            CustomDurations customDurations = new CustomDurations();

            foreach (int seconds in DefaultValues.DefaultDurations)
            {
                customDurations.CustomDurationList.Add(new CustomDuration(new TimeSpan(0, 0, seconds)));
            }

            return customDurations;
        }
    }
}
