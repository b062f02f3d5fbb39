namespace Ralsanex.Report.Module.Iolm
{
    using Ralsanex.Report.Module.Common.Metadata;

    /// <summary>
    /// Metadata of the iOLM report (uni- and bidirectional): the common report options, which cover every option the
    /// online report sets.
    /// </summary>
    public class IolmMetadata : MetaData
    {
    }
}
