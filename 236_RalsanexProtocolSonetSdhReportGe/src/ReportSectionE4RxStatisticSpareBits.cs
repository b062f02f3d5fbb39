// Declared nowhere; written after ReportSectionE3RxStatisticSpareBits for ReportSectionE4Rx, which adds it (QueryE4StatisticRx holds the same members).
using System;
using System.Text;
using System.Xml;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.SonetSdh;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Kernos.Globalization;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// Receive spare bit section for E4: it shows the G.751 spare bit in binary, with the mask from
    /// the statistics query.
    /// </summary>
    public class ReportSectionE4RxStatisticSpareBits : Report8100Section
    {

        public ReportSectionE4RxStatisticSpareBits(XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        {
            Translator translator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
            Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
            this.Title = sonetTranslator.GetString("SonetSdh.SpareBits");

            // One header row and one data row.
            Report8100Table tableSpareBits = new Report8100Table(2, 2, false, true);
            QueryE4StatisticRx query = new QueryE4StatisticRx(InputData, XPath);
            tableSpareBits[0][0] = new Report8100TableRowItem(translator.GetString("Protocol.Common.Item"));
            tableSpareBits[0][1] = new Report8100TableRowItem(translator.GetString("Protocol.Common.Value"));

            tableSpareBits[1][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.SpareBits.E4.G751Bit12"));
            // The value and the mask both come from the receive statistics query, so they describe
            // the same field.
            tableSpareBits[1][1] = new Report8100TableRowItem(this.FixSpareBitsValue(query.SpareBitG751, query.SpareBitG751Mask));
            tableSpareBits[1].State = query.GetMemberState("SpareBitG751");

            this.AddComponent(tableSpareBits);
        }
        

        /// <summary>
        /// Width is floor(log2(mask)) + 1 and the output is reversed; for example value 2 with mask
        /// 3 gives "01".
        /// </summary>
        protected string FixSpareBitsValue(int spareBitValue, int maxValue)
        {
            int nombreDeBitsMax = (int)System.Math.Log((double)maxValue, (double)SuiConversion.BaseBinary) + 1;

            // Masking stops high bits from making the string longer than the width.
            spareBitValue &= maxValue;
            return StringManipulations.InvertString(SuiConversion.ConvertBase(spareBitValue, SuiConversion.BaseDecimal, SuiConversion.BaseBinary, nombreDeBitsMax));
        }

    }
}
