/*
 * Holds the page type, fixed at construction, that the presenter reads to decide which file types
 * its selector offers.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Application.Framework
{
    public class ImportAndExportLayoutParam : IImportAndExportLayoutParam, ILayoutParameterProvider
    {
        public ImportAndExportLayoutParam(ImportAndExportPageType exportPageType)
        {
            ImportAndExportPageType = exportPageType;
        }

        public ImportAndExportPageType ImportAndExportPageType { get; private set; }
    }
}
