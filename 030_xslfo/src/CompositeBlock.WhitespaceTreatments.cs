internal partial class CompositeBlock {
    private WhitespaceTreatment whitespaceTreatment;
    private LinefeedTreatment linefeedTreatment;
}
