namespace Ralsanex.Protocol.Instrument.TFPattern
{
    /// <summary>
    /// The pattern nodes of the test canvas: the telecom and datacom pattern BERT and the lane controller.
    /// </summary>
    public enum PatternType
    {
        BertTelecom,
        BertDatacom,
        BertController,

        /// <summary>
        /// The telecom pattern node under the names its callers give it: where the SONET/SDH and DSn/PDH paths
        /// hand their payload to the pattern generator and checker (the interconnects), and the pattern of the
        /// SONET/SDH-DSn/PDH BERT, whose service disruption test runs on the main receiver.
        /// </summary>
        PatternIn = BertTelecom,
        PatternChecker = BertTelecom,
        SdtMain = BertTelecom
    }
}
