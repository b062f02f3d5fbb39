/// <summary>
/// Shift of a baseline-shift property: none, subscript or superscript.
/// </summary>
internal enum BaselineLevel {
    Baseline,
    Sub,
    Super
}
