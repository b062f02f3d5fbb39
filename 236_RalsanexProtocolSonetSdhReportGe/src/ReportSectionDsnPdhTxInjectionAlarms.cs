using System;
using System.Xml;
using Ralsanex.Kernos.Globalization;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// Declared nowhere; written from its subclasses (DS1, DS3, E1, E2, E3 transmit alarm injection): the alarm
    /// type and its on/off generation status, which setValues fills.
    /// </summary>
	public abstract class ReportSectionDsnPdhTxInjectionAlarms : Report8100Section
	{
        /// <summary>
        /// Alarm type
        /// </summary>
		protected Report8100TableRowItem m_type;
        /// <summary>
        /// Generation on/off
        /// </summary>
		protected Report8100TableRowItem m_onOff;

		protected ReportSectionDsnPdhTxInjectionAlarms(XmlDocument inputData, String xPath)
            : base(inputData, xPath)
		{
			Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;

			Title = presentationTranslator.GetString("Protocol.Injection.AlarmGeneration");

			m_type = new Report8100TableRowItem();
			m_onOff = new Report8100TableRowItem();

			Report8100Table sectionTable = new Report8100Table(3, 2, false, true);
			sectionTable[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
			sectionTable[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));
			sectionTable[1][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Type"));
			sectionTable[1][1] = m_type;
			sectionTable[2][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Presentation.OnOff"));
			sectionTable[2][1] = m_onOff;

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
