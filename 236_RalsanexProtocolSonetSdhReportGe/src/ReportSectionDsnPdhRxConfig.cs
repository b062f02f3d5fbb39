using System;
using System.Xml;
using Ralsanex.Kernos.Globalization;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// Declared nowhere; written from its subclasses (DS3, E1, E2, E3, E4 receive configuration): a configuration
    /// section with the framing of a received DSn/PDH signal, which setValues fills.
    /// </summary>
	public abstract class ReportSectionDsnPdhRxConfig : Report8100Section
	{
        /// <summary>
        /// Framing
        /// </summary>
		protected Report8100TableRowItem m_framing;

		protected ReportSectionDsnPdhRxConfig(XmlDocument inputData, String xPath)
            : base(inputData, xPath)
		{
			Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;

			Title = presentationTranslator.GetString("Protocol.Common.Configuration");

			m_framing = new Report8100TableRowItem();

			Report8100Table sectionTable = new Report8100Table(2, 2, false, true);
			sectionTable[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
			sectionTable[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));
			sectionTable[1][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Framing"));
			sectionTable[1][1] = m_framing;

			AddComponent(sectionTable);

            setValues();
		}

        /// <summary>
        /// override it : set the table values
        /// </summary>
		protected virtual void setValues()
		{
		}
	}
}
