/*
 * Builds an abstract report section for one timeslot's section overhead: the constructor titles it
 * with the timeslot number, lays out an item/value table with one row per overhead byte, and
 * leaves each value cell empty. Those empty cells are kept in protected fields so a subclass can
 * fill them in its setValues override, which the constructor calls last.
 */
using Ralsanex.Kernos.Globalization;
using System.Xml;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	public abstract class ReportSectionSectionRsOhBaseSectionOverhead : Report8100Section
	{
		protected Report8100CheckBox m_binary;
		protected Report8100LineValue m_ssBit;
		/// <summary>
		/// Each field is the same object placed as the value cell of its row, so a subclass reaches
		/// the table only through these references.
		/// </summary>
		protected Report8100TableRowItem m_a1, m_a2, m_b1, m_d1, m_d2, m_d3, m_e1, m_f1, m_j0;

		protected int m_timeslotId;
		protected string m_keySettingsPagePath = string.Empty;
		
		protected ReportSectionSectionRsOhBaseSectionOverhead 
			(XmlDocument inputData, string xPath, int timeslotId, string keySettingsPagePath) : 
			base (inputData, xPath)
		{

			m_timeslotId = timeslotId;
			m_keySettingsPagePath = keySettingsPagePath;

			Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
			
			// For timeslot 3 the title is the translated timeslot word followed by ' 3'.
			Title = sonetTranslator.GetString ("SonetSdh.Common.Timeslot") + " " + timeslotId;

			// Ten rows of two cells: a header row and nine overhead rows, as the indices below
			// fill them.
			Report8100Table table = new Report8100Table(10, 2, false, true);

			table[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
			table[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));

			m_a1  = new Report8100TableRowItem("");
			table[1][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Section.Overhead.A1"));
			table[1][1] = m_a1;
			
			m_a2  = new Report8100TableRowItem("");
			table[2][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Section.Overhead.A2"));
			table[2][1] = m_a2;

			m_j0  = new Report8100TableRowItem("");
			table[3][1] = m_j0;

			// Row 3 is labelled J0 only for timeslot 1 and Z0 for every other timeslot; its value
			// cell is the same either way.
			if (m_timeslotId == 1) 
			{
				table[3][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Section.Overhead.J0"));
			}
			else 
			{
				table[3][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Section.Overhead.Z0"));
			}

			m_b1  = new Report8100TableRowItem("");
			table[4][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Section.Overhead.B1"));
			table[4][1] = m_b1;

			m_e1  = new Report8100TableRowItem("");
			table[5][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Section.Overhead.E1"));
			table[5][1] = m_e1;

			m_f1  = new Report8100TableRowItem("");
			table[6][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Section.Overhead.F1"));
			table[6][1] = m_f1;

			m_d1  = new Report8100TableRowItem("");
			table[7][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Section.Overhead.D1"));
			table[7][1] = m_d1;

			m_d2  = new Report8100TableRowItem("");
			table[8][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Section.Overhead.D2"));
			table[8][1] = m_d2;

			m_d3  = new Report8100TableRowItem("");
			table[9][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Section.Overhead.D3"));
			table[9][1] = m_d3;

			AddComponent(table);

			// Runs after every value cell exists; because it is virtual and called from the
			// constructor, an override runs before the derived class's own constructor body, so it
			// can rely only on base fields.
			setValues();
		}

		protected virtual void setValues() {
			return;
		}
	}
}
