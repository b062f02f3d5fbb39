/*
 * Model browser that exposes the report job information database object ID and its controller,
 * both read-only.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

using Ralsanex.Protocol.Instrument.DatabaseTypes;



namespace Ralsanex.Protocol.Application.Core

{
    public interface IReportJobInformationModelBrowser

        : IModelBrowser

    {

        IDbObjectID ReportJobInformationModelID { get; }



        IDbReportJobInformationModelCtrl ReportJobInformationModelCtrl { get; }

    }

}
