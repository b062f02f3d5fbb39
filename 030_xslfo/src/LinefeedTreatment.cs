/// <summary>
/// Value of the linefeed-treatment property.
/// </summary>
internal enum LinefeedTreatment {
    TreatAsSpace,
    Ignore,
    Preserve
}
