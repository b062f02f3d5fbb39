/*
 * Layout parameter carrying one ImportAndExportPageType value, an enum declared beside it with
 * exactly two members.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.ModelViewPresenter;

    public interface IImportAndExportLayoutParam : ILayoutParameterProvider
    {
        ImportAndExportPageType ImportAndExportPageType { get; }
    }

    public enum ImportAndExportPageType
    {
        SaveAndLoad,
        ReportPopups
    }
}
