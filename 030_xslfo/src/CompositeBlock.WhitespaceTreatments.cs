internal partial class CompositeBlock {
    private WhitespaceTreatment sf;
    private LinefeedTreatment sg;
}
