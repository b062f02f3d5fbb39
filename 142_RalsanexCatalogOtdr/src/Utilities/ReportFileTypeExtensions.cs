/*
 * Maps a report file type to its dotted extension from resources: PDF gets the PDF extension.
 */
using Ralsanex.Catalog.Otdr.Configurations;
using Ralsanex.Otdr.Globalization.Properties;

namespace Ralsanex.Catalog.Otdr.Utilities
{
    public static class ReportFileTypeExtensions
    {
        public static string ToFileExtension(this ReportFileType reportFileType)
        {
            if (reportFileType == ReportFileType.PDF)
            {
                return Resources.INVARIANT_PDF_EXTENSION_WITH_POINT;
            }
            // Every value other than PDF, including any added later, falls back to XML.
            return Resources.INVARIANT_XML_EXTENSION_WITH_POINT;
        }
    }
}
