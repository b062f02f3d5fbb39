using System;

namespace Ralsanex.Report.Module.Common.Metadata
{
    /// <summary>
    /// Distance units selectable for reports; Kft is thousands of feet.
    /// </summary>
    public enum EDistanceUnit
    {
        Km,
        M,
        Mi,
        Ft,
        Kft
    }
    
    /// <summary>
    /// Report languages; en has no translated resources and uses the neutral set, every other value
    /// needs matching cases in AssemblyAdapter.
    /// </summary>
    public enum ELanguage
    {
        en,
        cs,
        de,
        es,
        fi,
        fr,
        hu,
        it,
        no,
        pl,
        ptBR,
        ru,
        sv,
        zhCHS,
        zhCHT,
        ko,
        ja,
        tr,
        // Languages the FIP plug-in's online report (158) picks fonts for: the Japanese and Chinese of the JSRDA variant,
        // and US English (reported as en).
        JapaneseTrioJSRDA,
        ChineseJSRDA,
        US_English,
        // Languages the OTDR plug-in's online report (152) picks fonts for that have no member above.
        SpanishArgentina, FrenchCanada, Arabic, Armenian, Hebrew, Thai, Farsi, Greek,
        // A language the iOLM plug-in's online report (157) picks the Latin fonts for.
        mi
    }

    /// <summary>
    /// Field names of report metadata; renaming a member changes the name it is known by wherever
    /// it is written as text.
    /// </summary>
    enum EMetadataField
    {
        ReportType,
        MeasurementFile,
        DistanceUnit,
        ReportDescription,
        ReportOutputName,
        CustomerLogo,
        Signature,
        PageNumber,
        Date,
        DateFormat,
        TimeFormat,
        Language,
        TimeZoneIndicator,
        TimeZone,
        ImageContentSize,
        GlobalStatus,
        GeneralInfo,
        Locations,
        Identifiers,
        GlobalResults,
        Image,
        VariableResults,
        SecondVariableResults,
        Thresholds,
        Parameters,
        Settings,
        Diagnostics,
        FiberSection,
        SecondImage,
        Markers,
        FontName,
        SecondFontName,
        InjectionLevel,
        FiberId,
        GenerateSplitMeasures,
        PowerUnit,
        MpoReport,
        CumulativeLoss,
        IncludeEmptyValues
    }
}
