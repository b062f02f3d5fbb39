/*
 * Model browser that exposes the report details database object ID and its
 * IDbReportDetailsModelCtrl controller.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

using Ralsanex.Protocol.Instrument.DatabaseTypes;



namespace Ralsanex.Protocol.Application.Core

{
    public interface IReportDetailsModelBrowser

        : IModelBrowser

    {

        IDbObjectID ReportDetailsModelID { get; }



        IDbReportDetailsModelCtrl ReportDetailsModelCtrl { get; }

    }

}
