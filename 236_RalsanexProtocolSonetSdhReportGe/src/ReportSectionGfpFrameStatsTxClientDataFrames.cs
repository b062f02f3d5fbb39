/*
 * Fills the transmit-side client data frames section, whose layout and fields come from
 * ReportSectionGfpStatsBaseClientDataFrames; this class only supplies values by overriding
 * setValues. It reads three counters from a QueryGfpStatisticTx: client data bytes, client data
 * frames and payload data bytes.
 */
using System.Xml;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionGfpFrameStatsTxClientDataFrames : ReportSectionGfpStatsBaseClientDataFrames
    {
        public ReportSectionGfpFrameStatsTxClientDataFrames(XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        { }

        /// <summary>
        /// Reads InputData and XPath from the base, so those have to be set before this runs. Each
        /// counter fills a count field and a rate field, but only the count field gets a State.
        /// </summary>
        protected override void setValues()
        {
            QueryGfpStatisticTx statTx = new QueryGfpStatisticTx(InputData, XPath);

            Kernos.Globalization.Translator presTrsl = TranslatorManager.GetTranslatorManager().PresentationTranslator;

            ICounter counter = statTx.GetCounter(EGfpCounterTypeTx.GfpCounterTypeTxClientDataByte);
            this.m_bytesCount.Text = string.Format(new CountFormatInfo(presTrsl), "{0}", counter.TotalCount);
            this.m_bytesRate.Text = ((long)counter.LastSecondCount).ToString(StringManipulations.ExponentialFormatRxGfp);
            this.m_bytesCount.State = statTx.GetMemberState("CounterClientDataByte");

            counter = statTx.GetCounter(EGfpCounterTypeTx.GfpCounterTypeTxClientDataFrame);
            this.m_framesCount.Text = string.Format(new CountFormatInfo(presTrsl), "{0}", counter.TotalCount);
            this.m_framesRate.Text = ((long)counter.LastSecondCount).ToString(StringManipulations.ExponentialFormatRxGfp);
            this.m_framesCount.State = statTx.GetMemberState("CounterClientDataFrame");

            // The payload row uses the plain data byte counter and the CounterDataByte member
            // name.
            counter = statTx.GetCounter(EGfpCounterTypeTx.GfpCounterTypeTxDataByte);
            this.m_payloadBytesCount.Text = string.Format(new CountFormatInfo(presTrsl), "{0}", counter.TotalCount);
            this.m_payloadBytesRate.Text = ((long)counter.LastSecondCount).ToString(StringManipulations.ExponentialFormatRxGfp);
            this.m_payloadBytesCount.State = statTx.GetMemberState("CounterDataByte");

        }

    }

}
