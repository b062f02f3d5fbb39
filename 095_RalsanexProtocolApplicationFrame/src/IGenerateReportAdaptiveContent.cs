/*
 * Adaptive content exposing a file name, a ReportFileFormat and two flags, all getter-only, so
 * consumers read these report options but cannot set them.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.Report;

    public interface IGenerateReportAdaptiveContent : Ralsanex.Protocol.Client.Framework.IAdaptiveContent
    {
        string FullFileName {get;}
        ReportFileFormat FileFormat { get;}
        bool GenerateReport {get;}
        bool ViewReport { get; }
    }
}
