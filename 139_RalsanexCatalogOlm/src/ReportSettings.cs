/*
 * Builds report configuration objects for optical link measurement reports. It combines the user's
 * report preferences, the timestamp of the first measurement and the application's date, time and
 * language services. The constructor captures the timezone offset, formats, file name and font
 * selector once, and the public methods copy them into either the report module's IolmMetadata or
 * the Mxp module's IolmMetadata. The multi-fiber cable summary mode gets a reduced layout. In the
 * standard layout, the report type and second image depend on whether the first OlmData holds
 * unidirectional or bidirectional measures.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.Catalog.Olm;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Iolm.Summary;
using Ralsanex.Olm;
using Ralsanex.Report.Module.Common;
using Ralsanex.Report.Module.Common.Metadata;
using Ralsanex.Report.Module.Iolm;
using Ralsanex.OpticalSwitch;
using EDistanceUnit = Ralsanex.Mxp.Module.Common.EDistanceUnit;

namespace Ralsanex.Catalog.Olm
{
using Report = Ralsanex.Report;
public class ReportSettings
{
/// <summary>
/// These names become ReportType or Type on the generated metadata. The Mxp job settings send
/// JOB_OLM_MODULE_NAME lowercased.
/// </summary>
private const string IOLM_MODULE_NAME = "iolm";
private const string IOLM_BIDIR_MODULE_NAME = "biiolm";
private const string IOLM_MFC_MODULE_NAME = "iolmmfc";
private const string JOB_OLM_MODULE_NAME = "JobOlm";

/// <summary>
/// Computed from the first measurement's DateTime when one exists, so the offset belongs to that
/// date rather than to the moment the report is built.
/// </summary>
private TimeSpan timezoneSpan;
private readonly String currentDateFormat;
private readonly String currentTimeFormat;
private readonly string filename;
private readonly List<OlmData> olmDataList;
private readonly OlmReportPreferences olmReportPreferences;
private readonly FontNameSelector fontNameSelector;

public ReportSettings(List<OlmData> olmDataList)
{
this.olmDataList = olmDataList;
this.olmReportPreferences = Context.Get<IOlmPreferencesService>().Preferences.Report;
DateTime dateTime = DateTime.Now;
// Only the first OlmData and its first measure are read, and unidirectional measures win over
// bidirectional ones. A null or empty list, or a first entry with neither kind of measure, leaves
// dateTime at DateTime.Now.
if (olmDataList != null && olmDataList.Count > 0)
{
if (olmDataList[0].OlmMeasures != null && olmDataList[0].OlmMeasures.Count > 0)
{
dateTime = olmDataList[0].OlmMeasures[0].DateTime;
}
else if (olmDataList[0].OlmBidirectionalMeasures != null && olmDataList[0].OlmBidirectionalMeasures.Count > 0)
{
dateTime = olmDataList[0].OlmBidirectionalMeasures[0].DateTime;
}
}
this.timezoneSpan = Report.Module.Common.Metadata.Services.CurrentTimezoneSpan(dateTime);
this.currentDateFormat = Report.Module.Common.Metadata.Services.CurrentDateFormat;
this.currentTimeFormat = Report.Module.Common.Metadata.Services.CurrentTimeFormat;
// Path.GetFileName strips any directory from the current test's file name before Services formats
// it.
this.filename = Report.Module.Common.Metadata.Services.GetFilename(Path.GetFileName(Context.Get<IOlmMeasurementService>().CurrentOlmMeasurementTest.GetFilename(true)));
this.fontNameSelector = new FontNameSelector();
// This assigns a property on the shared Services class, so building any ReportSettings changes the
// culture used by every later report built through Services.
Report.Module.Common.Metadata.Services.CustomCultureInfo = Context.Get<ApplicationTestsService>().CultureInfo;
}

/// <summary>
/// Any mode other than MultiFiberCableSummary, including unexpected values, falls through to the
/// standard layout.
/// </summary>
public IolmMetadata Settings(bool otdrGraphCreated, Mxp.Module.Common.ReportMode reportMode, ThresholdsValidator thresholdsValidator)
{
if (reportMode == Mxp.Module.Common.ReportMode.MultiFiberCableSummary)
{
return GetMultiFiberCableSummarySettings();
}
else
{
return GetStandardSettings(otdrGraphCreated, thresholdsValidator);
}
}

private IolmMetadata GetStandardSettings(bool otdrGraphCreated, ThresholdsValidator thresholdsValidator)
{
// Because && short-circuits, IsDiagnosticsPresent runs only when the Diagnostics preference is on
// and the list is non-null. The section is then included only if at least one element really
// yields a diagnostic.
IolmMetadata settings = new IolmMetadata()
{
MeasurementFile = this.filename,
DistanceUnit = Report.Module.Common.Metadata.Services.GetDistanceUnit(Context.Get<IOlmPreferencesService>().Preferences.DistanceUnit),
IncludeSignature = true,
IncludePageNumber = true,
IncludeDate = true,
Language = Report.Module.Common.Metadata.Services.CurrentLanguageId,
TimeZoneIndicator = false,
TimeZone = this.timezoneSpan,
DateFormat = this.currentDateFormat,
TimeFormat = this.currentTimeFormat,
IncludeGlobalStatus = this.olmReportPreferences.GlobalPassFail,
IncludeGeneralInfo = this.olmReportPreferences.GeneralInformation,
IncludeLocations = this.olmReportPreferences.Locations,
IncludeIdentifiers = this.olmReportPreferences.Identifiers,
IncludeGlobalResults = this.olmReportPreferences.Results,
IncludeVariableResults = this.olmReportPreferences.ElementTable,
IncludeThresholds = this.olmReportPreferences.PassFailThresholds,
IncludeParameters = this.olmReportPreferences.TestParameters,
IncludeDiagnostics = this.olmReportPreferences.Diagnostics && this.olmDataList != null && IsDiagnosticsPresent(this.olmDataList, thresholdsValidator),
IncludeFiberSection = this.olmReportPreferences.FiberSection,
IncludeCumulativeLoss = this.olmReportPreferences.CumulativeLoss,
IncludeImage = this.olmReportPreferences.LinkView,
IncludeSettings = false,
IncludeMarkers = false,
IncludeInjectionLevel = false,
GenerateSplitMeasures = false
};
// Must follow the initializer because the font is chosen from the Language just assigned.
settings.FontName = this.fontNameSelector.GetFontName(settings.Language);
settings.IncludeSecondVariableResults = this.olmReportPreferences.OpmResults;

// If the list is empty or the first entry has no measures, ReportType and IncludeSecondImage keep
// their defaults. The OTDR graph image needs both the preference and otdrGraphCreated, and
// bidirectional reports never get it.
if (this.olmDataList != null && this.olmDataList.Count > 0)
{
if (this.olmDataList[0].OlmMeasures != null && this.olmDataList[0].OlmMeasures.Count > 0)
{
settings.ReportType = IOLM_MODULE_NAME;
settings.IncludeSecondImage = this.olmReportPreferences.OtdrGraph && otdrGraphCreated;
}
else if (this.olmDataList[0].OlmBidirectionalMeasures != null && this.olmDataList[0].OlmBidirectionalMeasures.Count > 0)
{
settings.ReportType = IOLM_BIDIR_MODULE_NAME;
settings.IncludeSecondImage = false;
}
}

return settings;
}

/// <summary>
/// Only the header fields, global status, general info, locations and the element table follow
/// preferences here. Every other section is forced off.
/// </summary>
private IolmMetadata GetMultiFiberCableSummarySettings()
{
IolmMetadata settings = new IolmMetadata()
{
ReportType = IOLM_MFC_MODULE_NAME,
MeasurementFile = this.filename,
DistanceUnit = Report.Module.Common.Metadata.Services.GetDistanceUnit(Context.Get<IOlmPreferencesService>().Preferences.DistanceUnit),
IncludeSignature = true,
IncludePageNumber = true,
IncludeDate = true,
Language = Report.Module.Common.Metadata.Services.CurrentLanguageId,
TimeZoneIndicator = false,
TimeZone = this.timezoneSpan,
DateFormat = this.currentDateFormat,
TimeFormat = this.currentTimeFormat,
IncludeGlobalStatus = this.olmReportPreferences.GlobalPassFail,
IncludeGeneralInfo = this.olmReportPreferences.GeneralInformation,
IncludeLocations = this.olmReportPreferences.Locations,
IncludeVariableResults = this.olmReportPreferences.ElementTable,
IncludeGlobalResults = false,
IncludeIdentifiers = false,
IncludeThresholds = false,
IncludeParameters = false,
IncludeDiagnostics = false,
IncludeFiberSection = false,
IncludeImage = false,
IncludeSecondVariableResults = false,
IncludeSettings = false,
IncludeMarkers = false,
IncludeInjectionLevel = false,
GenerateSplitMeasures = false,
IncludeSecondImage = false
};
settings.FontName = this.fontNameSelector.GetFontName(settings.Language);
return settings;
}

/// <summary>
/// Same mode dispatch as Settings, but for the Mxp metadata type, which has no font or section
/// flags.
/// </summary>
public Mxp.Module.Iolm.IolmMetadata MxpSettings(Mxp.Module.Common.ReportMode reportMode)
{
if (reportMode == Mxp.Module.Common.ReportMode.MultiFiberCableSummary)
{
return GetMxpMultiFiberCableSummarySettings();
}
else
{
return GetMxpStandardSettings();
}
}

/// <summary>
/// Type is always IOLM_MODULE_NAME here, and no otdrGraphCreated flag is taken.
/// </summary>
private Mxp.Module.Iolm.IolmMetadata GetMxpStandardSettings()
{
Mxp.Module.Iolm.IolmMetadata settings = new Mxp.Module.Iolm.IolmMetadata()
{
ReportMode = Mxp.Module.Common.ReportMode.Standard,
Type = IOLM_MODULE_NAME,
DistanceUnit = GetMxpDistanceUnit(Context.Get<IOlmPreferencesService>().Preferences.DistanceUnit),
FileName = this.filename,
TimeZoneTicks = this.timezoneSpan.Ticks,
DateFormat = this.currentDateFormat,
TimeFormat = this.currentTimeFormat,
GenerateSplitMeasures = false,
FiberSections = this.olmReportPreferences.FiberSection,
CumulativeLoss = this.olmReportPreferences.CumulativeLoss,
GenerateImage = this.olmReportPreferences.LinkView
};

// GenerateSecondImage is decided by the first entry, as in GetStandardSettings, but depends only
// on the OtdrGraph preference. With an empty list it keeps its default.
if (this.olmDataList != null && this.olmDataList.Count > 0)
{
if (this.olmDataList[0].OlmMeasures != null && this.olmDataList[0].OlmMeasures.Count > 0)
{
settings.GenerateSecondImage = this.olmReportPreferences.OtdrGraph;
}
else if (this.olmDataList[0].OlmBidirectionalMeasures != null && this.olmDataList[0].OlmBidirectionalMeasures.Count > 0)
{
settings.GenerateSecondImage = false;
}
}

return settings;
}

/// <summary>
/// Summary mode turns off fiber sections and both images regardless of preferences. CumulativeLoss
/// is not set.
/// </summary>
private Mxp.Module.Iolm.IolmMetadata GetMxpMultiFiberCableSummarySettings()
{
return new Mxp.Module.Iolm.IolmMetadata()
{
ReportMode = Mxp.Module.Common.ReportMode.MultiFiberCableSummary,
Type = IOLM_MODULE_NAME,
DistanceUnit = GetMxpDistanceUnit(Context.Get<IOlmPreferencesService>().Preferences.DistanceUnit),
FileName = this.filename,
TimeZoneTicks = this.timezoneSpan.Ticks,
DateFormat = this.currentDateFormat,
TimeFormat = this.currentTimeFormat,
GenerateSplitMeasures = false,
FiberSections = false,
GenerateImage = false,
GenerateSecondImage = false
};
}

/// <summary>
/// Unlike the constructor, this scans every OlmData. For each entry, bidirectional measures are
/// checked only when it has no unidirectional measures. Each link element is tested alone (null
/// sub-element) and then with each of its sub-elements. It returns true at the first non-empty
/// diagnostic string, and false for an empty list or when nothing produces text.
/// </summary>
private static bool IsDiagnosticsPresent(IEnumerable<OlmData> olmDataList, ThresholdsValidator thresholdsValidator)
{
foreach (OlmData olmData in olmDataList)
{
if (olmData.OlmMeasures != null && olmData.OlmMeasures.Count > 0)
{
foreach (OlmMeasurement olmMeasurement in olmData.OlmMeasures)
{
if (olmMeasurement.LinkElements != null)
{
foreach (LinkElement linkElement in olmMeasurement.LinkElements)
{
if (!string.IsNullOrEmpty(ResultsData.GetElementDiagnostics(linkElement, null, thresholdsValidator)))
{
return true;
}

if (linkElement.SubLinkElements != null)
{
foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
{
if (!string.IsNullOrEmpty(ResultsData.GetElementDiagnostics(linkElement, subLinkElement, thresholdsValidator)))
{
return true;
}
}
}
}
}
}
}
else if (olmData.OlmBidirectionalMeasures != null && olmData.OlmBidirectionalMeasures.Count > 0)
{
// Same element and sub-element walk as the unidirectional branch above.
foreach (OlmBidirectionalMeasurement olmBidirectionalMeasurement in olmData.OlmBidirectionalMeasures)
{
if (olmBidirectionalMeasurement.LinkElements != null)
{
foreach (LinkElement linkElement in olmBidirectionalMeasurement.LinkElements)
{
if (!string.IsNullOrEmpty(ResultsData.GetElementDiagnostics(linkElement, null, thresholdsValidator)))
{
return true;
}

if (linkElement.SubLinkElements != null)
{
foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
{
if (!string.IsNullOrEmpty(ResultsData.GetElementDiagnostics(linkElement, subLinkElement, thresholdsValidator)))
{
return true;
}
}
}
}
}
}
}
}
// Reached only after every element and sub-element returned a null or empty diagnostic.
return false;
}

/// <summary>
/// Converts the Kernos unit preference to the Mxp enum. For example, Unit.kft maps to
/// EDistanceUnit.Kft, while meters and any unlisted unit fall to EDistanceUnit.M.
/// </summary>
private static EDistanceUnit GetMxpDistanceUnit(Ralsanex.Kernos.Unit distanceUnit)
{
switch (distanceUnit)
{
case Unit.ft: return EDistanceUnit.Ft;
case Unit.km: return EDistanceUnit.Km;
case Unit.mi: return EDistanceUnit.Mi;
case Unit.kft: return EDistanceUnit.Kft;
default: return EDistanceUnit.M;
}
}

/// <summary>
/// Job reports carry only distance unit, language, font and date/time header fields. No
/// MeasurementFile or section flags are set, so the metadata returned through the MetaData base
/// type uses the defaults for everything else.
/// </summary>
public MetaData JobOlmSettings()
{
IolmMetadata settings = new IolmMetadata()
{
ReportType = JOB_OLM_MODULE_NAME,
DistanceUnit = Report.Module.Common.Metadata.Services.GetDistanceUnit(Context.Get<IOlmPreferencesService>().Preferences.DistanceUnit),
IncludeDate = true,
Language = Report.Module.Common.Metadata.Services.CurrentLanguageId,
IncludePageNumber = true,
IncludeSignature = true,
TimeZoneIndicator = false,
TimeZone = this.timezoneSpan,
DateFormat = this.currentDateFormat,
TimeFormat = this.currentTimeFormat
};
settings.FontName = this.fontNameSelector.GetFontName(settings.Language);
return settings;
}

/// <summary>
/// The Mxp job variant lowercases the module name with the current culture, and sets no FileName
/// and no image flags.
/// </summary>
public Mxp.Module.Iolm.IolmMetadata GetMxpJobOlmSettings()
{
return new Mxp.Module.Iolm.IolmMetadata()
{
ReportMode = Mxp.Module.Common.ReportMode.Standard,
DistanceUnit = GetMxpDistanceUnit(Context.Get<IOlmPreferencesService>().Preferences.DistanceUnit),
TimeZoneTicks = this.timezoneSpan.Ticks,
DateFormat = this.currentDateFormat,
TimeFormat = this.currentTimeFormat,
Type = JOB_OLM_MODULE_NAME.ToLower()
};
}
}
}
