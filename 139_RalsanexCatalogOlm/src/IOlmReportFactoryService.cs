/*
 * Creates an OlmReport in one of two ways. The first takes a list of OlmData, a
 * ThresholdsValidator, an id list and a type string, with an optional ReportMode. The second takes
 * a BidirJobModel and a type string. IReportFactory has matching shapes, but its list overloads
 * take no type string.
 */
namespace Ralsanex.Catalog.Olm
{
    using System.Collections.Generic;
    using Ralsanex.Mxp.Module.Common;
    using Ralsanex.Olm;

    #region Interfaces
    #region ----------- IOlmReportFactoryService -----------
    public interface IOlmReportFactoryService
    {
        OlmReport CreateReport(List<OlmData> olmDataList, ThresholdsValidator thresholdsValidator, List<string> idList, string type);
        OlmReport CreateReport(List<OlmData> olmDataList, ThresholdsValidator thresholdsValidator, List<string> idList, string type, ReportMode reportMode);

        OlmReport CreateReport(BidirJobModel bidirJob, string type);
    }
    #endregion
    #endregion
}
