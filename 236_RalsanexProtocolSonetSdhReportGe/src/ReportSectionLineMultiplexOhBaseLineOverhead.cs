using System.Xml;
using Ralsanex.Kernos.Globalization;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Declared nowhere; written from its subclass ReportSectionLineMultiplexOhTxLineOverhead (Line.cs) and after
	/// ReportSectionSectionRsOhBaseSectionOverhead: the line (multiplex section) overhead bytes of one timeslot in a
	/// table, with the SS bits line on timeslot 1; subclasses fill the value cells in setValues.
	/// </summary>
	public abstract class ReportSectionLineMultiplexOhBaseLineOverhead : Report8100Section
	{
		protected Report8100LineValue m_ssBit;
		protected Report8100TableRowItem m_b2, m_d4, m_d5, m_d6, m_d7, m_d8, m_d9, m_d10, m_d11, m_d12, m_e2, m_h1, m_h2, m_h3, m_k1, m_k2, m_m0, m_s1;

		protected int m_timeslotId;
		protected bool m_transmit;
		protected string m_keySettingsPagePath = string.Empty;

		protected ReportSectionLineMultiplexOhBaseLineOverhead
			(XmlDocument inputData, string xPath, int timeslotId, bool transmit, string keySettingsPagePath) :
			base (inputData, xPath)
		{
			m_timeslotId = timeslotId;
			m_transmit = transmit;
			m_keySettingsPagePath = keySettingsPagePath;

			Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;

			Title = sonetTranslator.GetString ("SonetSdh.Common.Timeslot") + " " + timeslotId;

			Report8100Table table = new Report8100Table(19, 2, false, true);

			table[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
			table[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));

			m_b2 = new Report8100TableRowItem("");
			table[1][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Line.Overhead.B2"));
			table[1][1] = m_b2;
			m_d4 = new Report8100TableRowItem("");
			table[2][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Line.Overhead.D4"));
			table[2][1] = m_d4;
			m_d5 = new Report8100TableRowItem("");
			table[3][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Line.Overhead.D5"));
			table[3][1] = m_d5;
			m_d6 = new Report8100TableRowItem("");
			table[4][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Line.Overhead.D6"));
			table[4][1] = m_d6;
			m_d7 = new Report8100TableRowItem("");
			table[5][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Line.Overhead.D7"));
			table[5][1] = m_d7;
			m_d8 = new Report8100TableRowItem("");
			table[6][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Line.Overhead.D8"));
			table[6][1] = m_d8;
			m_d9 = new Report8100TableRowItem("");
			table[7][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Line.Overhead.D9"));
			table[7][1] = m_d9;
			m_d10 = new Report8100TableRowItem("");
			table[8][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Line.Overhead.D10"));
			table[8][1] = m_d10;
			m_d11 = new Report8100TableRowItem("");
			table[9][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Line.Overhead.D11"));
			table[9][1] = m_d11;
			m_d12 = new Report8100TableRowItem("");
			table[10][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Line.Overhead.D12"));
			table[10][1] = m_d12;
			m_e2 = new Report8100TableRowItem("");
			table[11][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Line.Overhead.E2"));
			table[11][1] = m_e2;
			m_h1 = new Report8100TableRowItem("");
			table[12][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Line.Overhead.H1"));
			table[12][1] = m_h1;
			m_h2 = new Report8100TableRowItem("");
			table[13][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Line.Overhead.H2"));
			table[13][1] = m_h2;
			m_h3 = new Report8100TableRowItem("");
			table[14][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Line.Overhead.H3"));
			table[14][1] = m_h3;
			m_k1 = new Report8100TableRowItem("");
			table[15][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Line.Overhead.K1"));
			table[15][1] = m_k1;
			m_k2 = new Report8100TableRowItem("");
			table[16][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Line.Overhead.K2"));
			table[16][1] = m_k2;
			m_m0 = new Report8100TableRowItem("");
			table[17][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Line.Overhead.M0"));
			table[17][1] = m_m0;
			m_s1 = new Report8100TableRowItem("");
			table[18][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Line.Overhead.S1"));
			table[18][1] = m_s1;

			AddComponent(table);

			if (m_timeslotId == 1)
			{
				m_ssBit = new Report8100LineValue("");
				AddComponent(new Report8100Line(sonetTranslator.GetString("SonetSdh.Line.SsBits"), m_ssBit));
			}

			setValues();
		}

		protected virtual void setValues() {
			return;
		}
	}
}
