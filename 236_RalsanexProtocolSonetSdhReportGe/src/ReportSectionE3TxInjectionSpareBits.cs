/*
 * Builds the spare-bits part of the E3 transmit injection report. The constructor reads the G751
 * spare-bit value and its mask from a QueryE3Injection and writes them into a table with a header
 * row and one data row. FixSpareBitsValue formats the masked value as a digit string sized from
 * the mask.
 */
using System;
using System.Text;
using System.Xml;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.SonetSdh;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Kernos.Globalization;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionE3TxInjectionSpareBits : Report8100Section
    {

        public ReportSectionE3TxInjectionSpareBits(XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        {
            Translator translator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
            Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
            this.Title = sonetTranslator.GetString("SonetSdh.SpareBits");

            // The rows are the Item/Value header and the single G751 spare-bit entry.
            Report8100Table tableSpareBits = new Report8100Table(2, 2, false, true);
            QueryE3Injection query = new QueryE3Injection(InputData, XPath);
            tableSpareBits[0][0] = new Report8100TableRowItem(translator.GetString("Protocol.Common.Item"));
            tableSpareBits[0][1] = new Report8100TableRowItem(translator.GetString("Protocol.Common.Value"));

            tableSpareBits[1][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.SpareBits.E3.G751Bit12"));
            tableSpareBits[1][1] = new Report8100TableRowItem(this.FixSpareBitsValue(query.SpareBitG751, query.SpareBitG751Mask));
            // The row state comes from the query member "SpareBitG751".
            tableSpareBits[1].State = query.GetMemberState("SpareBitG751");

            this.AddComponent(tableSpareBits);
        }


        protected string FixSpareBitsValue(int spareBitValue, int maxValue)
        {
            // The width is the truncated log of the mask in base SuiConversion.BaseBinary, plus
            // one. For example, a mask of 15 in base 2 gives 3 + 1 = 4 digits.
            int nombreDeBitsMax = (int)System.Math.Log((double)maxValue, (double)SuiConversion.BaseBinary) + 1;

            // The AND keeps only the bits the mask covers, so the value fits the width.
            spareBitValue &= maxValue;
            return StringManipulations.InvertString(SuiConversion.ConvertBase(spareBitValue, SuiConversion.BaseDecimal, SuiConversion.BaseBinary, nombreDeBitsMax));
        }

    }
}
