/*
 * Creates an OlmReport from a list of OlmData with a ThresholdsValidator and an id list,
 * optionally with a ReportMode, or from a BidirJobModel with a ReportMode. Unlike
 * IOlmReportFactoryService, no overload takes a type string.
 */
namespace Ralsanex.Catalog.Olm
{
    using System.Collections.Generic;
    using Ralsanex.Mxp.Module.Common;
    using Ralsanex.Olm;

    #region ----------- IReportFactory -----------
    public interface IReportFactory
    {
        OlmReport CreateReport(List<OlmData> olmDataList, ThresholdsValidator thresholdsValidator, List<string> idList);
        OlmReport CreateReport(List<OlmData> olmDataList, ThresholdsValidator thresholdsValidator, List<string> idList, ReportMode reportMode);

        OlmReport CreateReport(BidirJobModel bidirJob, ReportMode reportMode);

    }
    #endregion
}
