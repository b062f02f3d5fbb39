namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Chooses standard or significant-digit formatting of values.
    /// </summary>
    public enum FormattingType
    {
        Standard,
        SignificantDigit
    }
}
