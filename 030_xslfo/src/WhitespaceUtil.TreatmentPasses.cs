/// <summary>
/// The white-space-treatment and linefeed-treatment passes (XSL 1.1, 7.16.8 and 7.16.7).
/// </summary>
internal partial class WhitespaceUtil {
    public static int ApplyWhitespaceTreatment(char[] source, int length, char[] target, WhitespaceTreatment treatment)
    {
        switch (treatment)
        {
            case WhitespaceTreatment.Ignore:
                return StripBlanks(source, length, target);
            case WhitespaceTreatment.Preserve:
                return CopyChars(source, length, target);
            case WhitespaceTreatment.IgnoreIfBeforeLinefeed:
                return TrimTrailingBlanks(source, length, target);
            case WhitespaceTreatment.IgnoreIfAfterLinefeed:
                return CollapseBlanks(source, length, target);
            default:
                char[] trimmed = new char[target.Length];
                int count = TrimTrailingBlanks(source, length, trimmed);
                return CollapseBlanks(trimmed, count, target);
        }
    }

    public static int ApplyLinefeedTreatment(char[] source, int length, char[] target, LinefeedTreatment treatment)
    {
        switch (treatment)
        {
            case LinefeedTreatment.Ignore:
                return RemoveLinefeeds(source, length, target);
            case LinefeedTreatment.Preserve:
                return CopyAllChars(source, length, target);
            default:
                return ReplaceLinefeedsWithSpace(source, length, target);
        }
    }
}
