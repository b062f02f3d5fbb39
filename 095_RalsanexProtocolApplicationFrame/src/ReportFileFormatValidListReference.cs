/*
 * Maps each of the three report file formats, PDF, HTML and text, to its localized display name,
 * adding the pairs in that order in the constructor.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.Framework.Properties;

namespace Ralsanex.Protocol.Application.Framework
{
    internal class ReportFileFormatValidListReference : ValidListReference<ReportFileFormat>
    {
        public ReportFileFormatValidListReference()
        {
            Add(ReportFileFormat.Pdf, LanguageResources.PDF);
            Add(ReportFileFormat.Html, LanguageResources.HTML);
            Add(ReportFileFormat.Text, LanguageResources.Text);
        }
    }
}
