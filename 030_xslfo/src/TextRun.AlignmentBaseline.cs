partial class TextRun {
    private AlignmentBaseline fb;
}
