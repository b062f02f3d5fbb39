/*
 * Builds the spare-bits part of the E2 transmit injection report. The constructor reads the
 * spare-bit value and its mask from a QueryE2Injection and writes them into a table with a header
 * row and one data row. FixSpareBitsValue formats the masked value as a digit string whose width
 * comes from the mask.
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
    public class ReportSectionE2TxInjectionSpareBits : Report8100Section
    {

        public ReportSectionE2TxInjectionSpareBits(XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        {
            Translator translator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
            Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
            this.Title = sonetTranslator.GetString("SonetSdh.SpareBits");

            // The two rows are the Item/Value header and the single G742 spare-bit entry.
            Report8100Table tableSpareBits = new Report8100Table(2, 2, false, true);
            QueryE2Injection query = new QueryE2Injection(InputData, XPath);
            tableSpareBits[0][0] = new Report8100TableRowItem(translator.GetString("Protocol.Common.Item"));
            tableSpareBits[0][1] = new Report8100TableRowItem(translator.GetString("Protocol.Common.Value"));

            tableSpareBits[1][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.SpareBits.E2.G742Bit12"));
            tableSpareBits[1][1] = new Report8100TableRowItem(this.FixSpareBitsValue(query.SpareBitG742, query.SpareBitG742Mask));
            // The row state comes from the query member "SpareBitG742".
            tableSpareBits[1].State = query.GetMemberState("SpareBitG742");

            this.AddComponent(tableSpareBits);
        }


        protected string FixSpareBitsValue(int spareBitValue, int maxValue)
        {
            // The width is one more than the truncated log of the mask in base
            // SuiConversion.BaseBinary. A mask of 1 in base 2, for example, gives 0 + 1 = 1 digit.
            int nombreDeBitsMax = (int)System.Math.Log((double)maxValue, (double)SuiConversion.BaseBinary) + 1;

            // ANDing with the mask keeps only the bits the width allows.
            spareBitValue &= maxValue;
            return StringManipulations.InvertString(SuiConversion.ConvertBase(spareBitValue, SuiConversion.BaseDecimal, SuiConversion.BaseBinary, nombreDeBitsMax));
        }

    }
}
