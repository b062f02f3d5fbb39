namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Sets how a value is brought to a fixed number of significant digits. Truncate drops the
    /// digits beyond that number, and StrongRoundUp rounds on the first dropped digit.
    /// </summary>
    public enum ConversionType
    {
        /// <summary>
        /// go to the next value by ignoring the digit beyond the number of significant digits.
        /// </summary>
        Truncate,

        /// <summary>
        /// go to the next value by adjusting (round up when it is 5,6,7,8, or 9, round down when it is 1,2,3 or 4) the digit beyond the number of significant digits.
        /// </summary>
        StrongRoundUp,

        /// <summary>
        /// no adjustment: the mask's normal rounding (the RFC 2544 threshold values).
        /// </summary>
        None,

        /// <summary>
        /// the mask's normal rounding of a displayed result (the RFC 2544 frame loss results).
        /// </summary>
        Display,

        /// <summary>
        /// the mask's normal rounding of a measured value converted to the displayed unit (the RFC 2544 back-to-back results).
        /// </summary>
        MeasureToDisplay
    }

    public enum DateTimeStyle
    {
        DateOnly,
        ShortTimeOnly,
        DateShortTime
    }

    /// <summary>
    /// Chooses how a value is shown in hexadecimal, by digit count and grouping.
    /// </summary>
    public enum HexStyle
    {
        Hexadecimal2,
        Hexadecimal4,
        Hexadecimal4x2
    }
}
