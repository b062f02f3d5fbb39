/// <summary>
/// Value of the alignment-baseline property as TextRun.ParseAlignmentBaseline reads it.
/// </summary>
internal enum AlignmentBaseline {
    baseline,
    before_edge,
    text_before_edge,
    after_edge,
    text_after_edge,
    middle
}
