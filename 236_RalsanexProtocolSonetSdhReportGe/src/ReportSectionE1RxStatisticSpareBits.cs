/*
 * Builds the E1 receive spare-bits table. It has a header row, seven rows for the Si0, Si1 and Sa4
 * to Sa8 bits, and one row for the TS16 frame-0 bits; each row shows a bit string and a state.
 * Each value and its mask come from QueryE1StatisticRx, and FixSpareBitsValue turns them into
 * text. That helper masks the value, writes it in binary as wide as the mask needs, and inverts
 * the string. The transmit-side injection section repeats this layout and helper with injection
 * data.
 */
using System;
using System.Xml;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100;
using Ralsanex.Kernos.Globalization;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Report section details E1 spare bits analisys results
	/// </summary>
	public class ReportSectionE1RxStatisticSpareBits : Report8100Section
	{
		#region Constructor
	
		public ReportSectionE1RxStatisticSpareBits(XmlDocument inputData, string xPath) : base(inputData, xPath)
		{
			Translator pTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
			Title = sonetTranslator.GetString("SonetSdh.SpareBits");

			QueryE1StatisticRx querySR = new QueryE1StatisticRx(InputData, XPath);

			int nbCol = 2; //Name + Value
			// Nine rows: the header at 0 and eight spare-bit rows at 1 to 8.
			int nbRow = 9;
			Report8100Table layout = new Report8100Table(nbRow, nbCol, false, true);

			// This prefix goes in front of the i0, i1 and a4 to a8 labels. The TS16 row at index 8
			// uses its own full label without it.
			string prefix = sonetTranslator.GetString("SonetSdh.SpareBits.S");
			
			//headers define the columns that will appear
			layout[0][0] = new Report8100TableRowItem(pTranslator.GetString("Protocol.Common.Item"));
			layout[0][1] = new Report8100TableRowItem(pTranslator.GetString("Protocol.Common.Value"));

			layout[1][0] = new Report8100TableRowItem(prefix + sonetTranslator.GetString("SonetSdh.SpareBits.E1.i0"));
			// Each value is passed with its own mask, which both trims the value and sets the
			// printed width.
			layout[1][1] = new Report8100TableRowItem(FixSpareBitsValue(querySR.SpareBitSi0, querySR.SpareBitSi0Mask));

			// Picto report
			layout[1].State = querySR.GetMemberState("SpareBitsSi0");

			layout[2][0] = new Report8100TableRowItem(prefix + sonetTranslator.GetString("SonetSdh.SpareBits.E1.i1"));
			layout[2][1] = new Report8100TableRowItem(FixSpareBitsValue(querySR.SpareBitSi1, querySR.SpareBitSi1Mask));

			// Picto report
			layout[2].State = querySR.GetMemberState("SpareBitsSi1");

			layout[3][0] = new Report8100TableRowItem(prefix + sonetTranslator.GetString("SonetSdh.SpareBits.E1.a4"));
			layout[3][1] = new Report8100TableRowItem(FixSpareBitsValue(querySR.SpareBitSa4, querySR.SpareBitSa4Mask));

			// Picto report
			layout[3].State = querySR.GetMemberState("SpareBitsSa4");

			layout[4][0] = new Report8100TableRowItem(prefix + sonetTranslator.GetString("SonetSdh.SpareBits.E1.a5"));
			layout[4][1] = new Report8100TableRowItem(FixSpareBitsValue(querySR.SpareBitSa5, querySR.SpareBitSa5Mask));

			// Picto report
			layout[4].State = querySR.GetMemberState("SpareBitsSa5");

			layout[5][0] = new Report8100TableRowItem(prefix + sonetTranslator.GetString("SonetSdh.SpareBits.E1.a6"));
			layout[5][1] = new Report8100TableRowItem(FixSpareBitsValue(querySR.SpareBitSa6, querySR.SpareBitSa6Mask));

			// Picto report
			layout[5].State = querySR.GetMemberState("SpareBitsSa6");

			layout[6][0] = new Report8100TableRowItem(prefix + sonetTranslator.GetString("SonetSdh.SpareBits.E1.a7"));
			layout[6][1] = new Report8100TableRowItem(FixSpareBitsValue(querySR.SpareBitSa7, querySR.SpareBitSa7Mask));

			// Picto report
			layout[6].State = querySR.GetMemberState("SpareBitsSa7");

			layout[7][0] = new Report8100TableRowItem(prefix + sonetTranslator.GetString("SonetSdh.SpareBits.E1.a8"));
			layout[7][1] = new Report8100TableRowItem(FixSpareBitsValue(querySR.SpareBitSa8, querySR.SpareBitSa8Mask));

			// Picto report
			layout[7].State = querySR.GetMemberState("SpareBitsSa8");

			layout[8][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.SpareBits.E1.Ts16Frame0Bit578"));
			layout[8][1] = new Report8100TableRowItem(FixSpareBitsValue(querySR.SpareBitTs16, querySR.SpareBitTs16Mask));

			// Picto report
			layout[8].State = querySR.GetMemberState("SpareBitsTs16");
			
			AddComponent(layout);
		}

		#endregion 

		#region Protected method

		/// <summary>
		/// Convert a number to binary
		/// Invert its position;
		/// Add left zeros.
		/// </summary>
		/// <param name="spareBitValue">The spare bit to convert</param>
		/// <param name="maxValue">Max value (decimal)</param>
		/// <returns>Corrected binary buffer of spareBitValue.</returns>
		protected string FixSpareBitsValue(int spareBitValue, int maxValue)
		{
			// The width is the integer part of the mask's log in the binary base, plus one: the
			// number of binary digits the mask needs. For a base of 2, a mask of 7 gives
			// (int)2.807 + 1 = 3 and a mask of 1 gives 0 + 1 = 1. The mask must be positive for
			// this to be a usable width.
			int length = ((int) Math.Log((double)maxValue,(double) SuiConversion.BaseBinary))+1;
			
			//Bit Mask
			spareBitValue &= maxValue;

			// The AND above clears bits outside the mask, so 13 with mask 7 becomes 5. The value
			// is then converted from decimal to binary at the computed width and the string is
			// inverted. For example, 1 with mask 7 is written as 001 and shown as 100. The cast
			// expects ConvertBase to return a string here.
			return StringManipulations.InvertString((string)SuiConversion.ConvertBase(spareBitValue, 
										SuiConversion.BaseDecimal, 
										SuiConversion.BaseBinary, length));
		}

		#endregion
	}
}
