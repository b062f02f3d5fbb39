/*
 * Builds the spare-bits part of the E2 receive statistics report. The constructor reads the
 * spare-bit value and its mask from a QueryE2StatisticRx over the section's XML data. It fills a
 * two-row table with a header row and one data row, then adds the table to the section.
 * FixSpareBitsValue turns the numeric value into a fixed-width digit string for display.
 */
using System;
using System.Text;
using System.Xml;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.SonetSdh;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionE2RxStatisticSpareBits : Report8100Section
    {

        public ReportSectionE2RxStatisticSpareBits(XmlDocument inputData, string xPath)
            :base(inputData, xPath)
        {

            Translator translator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
            Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
            this.Title = sonetTranslator.GetString("SonetSdh.SpareBits");
            

            // Row 0 holds the Item/Value headers and row 1 the single spare-bit entry, so a
            // further spare bit needs a larger table.
            Report8100Table tableSpareBits = new Report8100Table(2, 2, false, true);
            QueryE2StatisticRx query = new QueryE2StatisticRx(InputData, XPath);
            tableSpareBits[0][0] = new Report8100TableRowItem(translator.GetString("Protocol.Common.Item"));
            tableSpareBits[0][1] = new Report8100TableRowItem(translator.GetString("Protocol.Common.Value"));

            tableSpareBits[1][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.SpareBits.E2.G742Bit12"));
            tableSpareBits[1][1] = new Report8100TableRowItem(this.FixSpareBitsValue(query.SpareBitG742, query.SpareBitG742Mask));
            // The data row takes its state from the query member named "SpareBitG742", so that
            // string must match the query member.
            tableSpareBits[1].State = query.GetMemberState("SpareBitG742");

            this.AddComponent(tableSpareBits);

        }        

        protected string FixSpareBitsValue(int spareBitValue, int maxValue)
        {
            // The digit count is the truncated log of the mask in base SuiConversion.BaseBinary,
            // plus one. For example, a mask of 7 in base 2 gives 2 + 1 = 3 digits. The mask must
            // be positive for the log to be finite.
            int nombreDeBitsMax = (int)System.Math.Log((double)maxValue, (double)SuiConversion.BaseBinary) + 1;
            
            // Masking drops any bits above the mask so the converted value fits in the computed
            // digit count.
            spareBitValue &= maxValue;
            return StringManipulations.InvertString(SuiConversion.ConvertBase(spareBitValue, SuiConversion.BaseDecimal, SuiConversion.BaseBinary, nombreDeBitsMax));
        }
    }
}
