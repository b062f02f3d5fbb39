namespace Ralsanex.Protocol.Client.Pattern
{
    // Declared nowhere; named only by a using alias of 052's DualRxBertSummaryPage, which takes none of its values.
    public enum ESettingsMode
    {
    }
}
