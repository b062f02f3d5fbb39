/*
 * Fills the transmit-side client management frames section, whose fields come from
 * ReportSectionGfpStatsBaseClientManagementFrames. It does so by overriding setValues with the
 * client management byte and frame counters of a QueryGfpStatisticTx.
 */
using System.Xml;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
 
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionGfpFrameStatsTxClientManagementFrames:ReportSectionGfpStatsBaseClientManagementFrames
    {
        public ReportSectionGfpFrameStatsTxClientManagementFrames(XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        { }

        /// <summary>
        /// Relies on the base's InputData and XPath being set. Each counter's total goes to a count
        /// field through CountFormatInfo and its last-second value to the rate field; only the
        /// count field takes a State.
        /// </summary>
        protected override void setValues()
        {
            QueryGfpStatisticTx statTx = new QueryGfpStatisticTx(InputData, XPath);

            Kernos.Globalization.Translator presTrsl = TranslatorManager.GetTranslatorManager().PresentationTranslator;

            ICounter counter = statTx.GetCounter(EGfpCounterTypeTx.GfpCounterTypeTxClientMgtByte);
            this.m_bytesCount.Text = string.Format(new CountFormatInfo(presTrsl), "{0}", counter.TotalCount);
            this.m_bytesRate.Text = ((long)counter.LastSecondCount).ToString(StringManipulations.ExponentialFormatRxGfp);
            this.m_bytesCount.State = statTx.GetMemberState("CounterClientMgtByte");

            counter = statTx.GetCounter(EGfpCounterTypeTx.GfpCounterTypeTxClientMgtFrame);
            this.m_framesCount.Text = string.Format(new CountFormatInfo(presTrsl), "{0}", counter.TotalCount);
            this.m_framesRate.Text = ((long)counter.LastSecondCount).ToString(StringManipulations.ExponentialFormatRxGfp);
            this.m_framesCount.State = statTx.GetMemberState("CounterClientMgtFrame");
        }
    }
}
