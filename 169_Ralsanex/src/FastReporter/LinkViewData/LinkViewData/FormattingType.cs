namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Chooses standard or significant-digit formatting of values.
    /// </summary>
    public enum FormattingType
    {
        Standard,
        SignificantDigit,
        // The formatted output and the usable (plain) formatting the link view (209) sets.
        FormatedOutput = 2, Usable = 3,
        // Values with two decimals, as the OTDR/OLM fiber view (176) shows them.
        TwoDecimal = 4,
        // The loopback graph and splitter element formats of the iOLM plug-in (157).
        Loopback = 5, SplitterElement1 = 6
    }
}
