/*
 * Builds OLM reports by choosing a report factory from the file extension of the requested type.
 * It then hands that factory either a list of OLM data with its identifiers and thresholds, or a
 * bidirectional job. The four-argument overload uses ReportMode.Normal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Iolm;
using Ralsanex.Olm;

namespace Ralsanex.Catalog.Olm
{
    internal class OlmReportFactoryService : IOlmReportFactoryService
    {
        #region IOlmReport Factory Service Members

        public OlmReport CreateReport(List<OlmData> olmDataList, ThresholdsValidator thresholdsValidator,  List<String> idList, String type)
        {
            return this.CreateReport(olmDataList, thresholdsValidator, idList, type, ReportMode.Normal);
        }

        public OlmReport CreateReport(List<OlmData> olmDataList, ThresholdsValidator thresholdsValidator, List<String> idList, String type, ReportMode reportMode)
        {
            // thresholdsValidator is not checked and is passed to the factory as given.
            if (olmDataList == null || idList == null)
            {
                throw new ArgumentNullException();
            }

            // Only the extension matters: "result.pdf" and ".pdf" both give ".pdf". An extension
            // with no factory throws ArgumentNullException built from a string naming the type.
            var reportFactory = BaseReportFactory.GetFactory(Path.GetExtension(type));
            if (reportFactory == null)
            {
                throw new ArgumentNullException(String.Format("Report type '{0}' not supported", type));
            }

            return reportFactory.CreateReport(olmDataList, thresholdsValidator, idList, reportMode);
        }

        public OlmReport CreateReport(BidirJobModel bidirJob, String type)
        {
            if (bidirJob == null)
            {
                throw new ArgumentNullException();
            }

            var reportFactory = BaseReportFactory.GetFactory(Path.GetExtension(type));
            if (reportFactory == null)
            {
                throw new ArgumentNullException(String.Format("Report type '{0}' not supported", type));
            }

            // Bidirectional reports always use ReportMode.Normal.
            return reportFactory.CreateReport(bidirJob, ReportMode.Normal);
        }

        #endregion
    }
}
