namespace Ralsanex.Protocol.Instrument.TFPattern
{
    /// <summary>
    /// The pattern nodes of the test canvas: the telecom and datacom pattern BERT and the lane controller.
    /// </summary>
    public enum PatternType
    {
        BertTelecom,
        BertDatacom,
        BertController
    }
}
