partial class TextRun {
    private AlignmentBaseline alignmentBaseline;
}
