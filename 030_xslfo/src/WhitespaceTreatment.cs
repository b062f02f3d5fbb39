/// <summary>
/// Value of the white-space-treatment property.
/// </summary>
internal enum WhitespaceTreatment {
    IgnoreIfSurroundingLinefeed,
    Ignore,
    Preserve,
    IgnoreIfBeforeLinefeed,
    IgnoreIfAfterLinefeed
}
