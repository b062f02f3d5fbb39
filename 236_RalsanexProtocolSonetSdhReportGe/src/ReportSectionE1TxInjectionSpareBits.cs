/*
 * Builds the E1 transmit spare-bits injection table, with the same nine-row layout as the receive
 * spare-bits table. The bit values and masks come from QueryE1Injection instead of the receive
 * statistics. Each value is rendered by FixSpareBitsValue, which keeps only the bits inside the
 * mask, writes the result in binary with as many digits as the mask needs, and inverts the string.
 * Each row also gets a state read by member name.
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
	/// Report section details E1 spare bits injection results
	/// </summary>
	public class ReportSectionE1TxInjectionSpareBits : Report8100Section
	{
		#region Constructor
	
		public ReportSectionE1TxInjectionSpareBits(XmlDocument inputData, string xPath) : base(inputData, xPath)
		{
			Translator pTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
			Title = sonetTranslator.GetString("SonetSdh.SpareBits");

			QueryE1Injection querySI = new QueryE1Injection(InputData, XPath);

			int nbCol = 2; //Name + Value
			// One header row plus eight bit rows: Si0, Si1, Sa4 to Sa8, and TS16.
			int nbRow = 9;
			Report8100Table layout = new Report8100Table(nbRow, nbCol, false, true);

			// Only rows 1 to 7 put this prefix before their label. Row 8's TS16 label stands
			// alone.
			string prefix = sonetTranslator.GetString("SonetSdh.SpareBits.S");
			
			//headers define the columns that will appear
			layout[0][0] = new Report8100TableRowItem(pTranslator.GetString("Protocol.Common.Item"));
			layout[0][1] = new Report8100TableRowItem(pTranslator.GetString("Protocol.Common.Value"));

			layout[1][0] = new Report8100TableRowItem(prefix + sonetTranslator.GetString("SonetSdh.SpareBits.E1.i0"));
			// The mask passed with each value decides both which bits survive and how many digits
			// are printed.
			layout[1][1] = new Report8100TableRowItem(FixSpareBitsValue(querySI.SpareBitSi0, querySI.SpareBitSi0Mask));

			// Picto report
			layout[1].State = querySI.GetMemberState("SpareBitsSi0");

			layout[2][0] = new Report8100TableRowItem(prefix + sonetTranslator.GetString("SonetSdh.SpareBits.E1.i1"));
			layout[2][1] = new Report8100TableRowItem(FixSpareBitsValue(querySI.SpareBitSi1, querySI.SpareBitSi1Mask));

			// Picto report
			layout[2].State = querySI.GetMemberState("SpareBitsSi1");

			layout[3][0] = new Report8100TableRowItem(prefix + sonetTranslator.GetString("SonetSdh.SpareBits.E1.a4"));
			layout[3][1] = new Report8100TableRowItem(FixSpareBitsValue(querySI.SpareBitSa4, querySI.SpareBitSa4Mask));

			// Picto report
			layout[3].State = querySI.GetMemberState("SpareBitsSa4");

			layout[4][0] = new Report8100TableRowItem(prefix + sonetTranslator.GetString("SonetSdh.SpareBits.E1.a5"));
			layout[4][1] = new Report8100TableRowItem(FixSpareBitsValue(querySI.SpareBitSa5, querySI.SpareBitSa5Mask));

			// Picto report
			layout[4].State = querySI.GetMemberState("SpareBitsSa5");

			layout[5][0] = new Report8100TableRowItem(prefix + sonetTranslator.GetString("SonetSdh.SpareBits.E1.a6"));
			layout[5][1] = new Report8100TableRowItem(FixSpareBitsValue(querySI.SpareBitSa6, querySI.SpareBitSa6Mask));

			// Picto report
			layout[5].State = querySI.GetMemberState("SpareBitsSa6");

			layout[6][0] = new Report8100TableRowItem(prefix + sonetTranslator.GetString("SonetSdh.SpareBits.E1.a7"));
			layout[6][1] = new Report8100TableRowItem(FixSpareBitsValue(querySI.SpareBitSa7, querySI.SpareBitSa7Mask));

			// Picto report
			layout[6].State = querySI.GetMemberState("SpareBitsSa7");

			layout[7][0] = new Report8100TableRowItem(prefix + sonetTranslator.GetString("SonetSdh.SpareBits.E1.a8"));
			layout[7][1] = new Report8100TableRowItem(FixSpareBitsValue(querySI.SpareBitSa8, querySI.SpareBitSa8Mask));

			// Picto report
			layout[7].State = querySI.GetMemberState("SpareBitsSa8");

			// The TS16 row reads its own value and mask pair, like the others.
			layout[8][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.SpareBits.E1.Ts16Frame0Bit578"));
			layout[8][1] = new Report8100TableRowItem(FixSpareBitsValue(querySI.SpareBitTs16, querySI.SpareBitTs16Mask));

			// Picto report
			layout[8].State = querySI.GetMemberState("SpareBitsTs16");
			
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
			// The width is floor(log of mask in the binary base) + 1. With base 2, a mask of 15
			// gives (int)3.907 + 1 = 4 digits. A mask of zero or less gives no usable width.
			int length = ((int) Math.Log((double)maxValue,(double) SuiConversion.BaseBinary))+1;
			
			//Bit Mask
			spareBitValue &= maxValue;

			// After masking (for example 9 with mask 3 keeps 1), the value is converted to binary
			// at that width and the digit string is inverted. So 1 with mask 3 becomes 01 and is
			// shown as 10.
			return StringManipulations.InvertString((string)SuiConversion.ConvertBase(spareBitValue, 
										SuiConversion.BaseDecimal, 
										SuiConversion.BaseBinary, length));
		}

		#endregion
	}
}
