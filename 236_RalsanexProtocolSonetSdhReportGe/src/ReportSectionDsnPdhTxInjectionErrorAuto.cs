/*
 * Abstract base for automated error injection sections of DSn/PDH transmit reports. Its
 * constructor builds a five-row, two-column table whose value cells are the protected row items,
 * adds that table, and then calls setValues so a subclass can fill the items from its own query.
 * Because setValues runs inside this constructor, an override executes before the subclass
 * constructor body and can rely only on what this base has set up.
 */
using System;
using System.Text;
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.Services.Design;
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions;
using Ralsanex.Protocol.SonetSdh.Instrument8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Instrument8100;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// Inject Errors in a transmitted DSn/PDH signal (automatic configuration)
    /// </summary>
	public abstract class ReportSectionDsnPdhTxInjectionErrorAuto : Report8100Section
	{
        /// <summary>
        /// Error type
        /// </summary>
		protected Report8100TableRowItem m_type;
        /// <summary>
        /// Error rate
        /// </summary>
		protected Report8100TableRowItem m_rate;
        /// <summary>
        /// Error injection the on/off status
        /// </summary>
		protected Report8100TableRowCheckBoxItem m_onOff;
        /// <summary>
        /// Error continuous status
        /// </summary>
        protected Report8100TableRowCheckBoxItem m_continuous;

        /// <summary>
        /// constructor
        /// </summary>
		protected ReportSectionDsnPdhTxInjectionErrorAuto(XmlDocument inputData, String xPath)
            : base(inputData, xPath)
		{
			Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			
			Title = presentationTranslator.GetString("Protocol.Injection.Automated");

			m_type = new Report8100TableRowItem();
			m_rate = new Report8100TableRowItem();
            // Both check-box items start as false; setValues overrides later overwrite them.
            m_onOff = new Report8100TableRowCheckBoxItem(false);
            m_continuous = new Report8100TableRowCheckBoxItem(false);

            //create the gui
			Report8100Table sectionTable = new Report8100Table(5, 2, false, true);
			sectionTable[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
			sectionTable[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));
			
			sectionTable[1][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Type"));
			sectionTable[1][1] = m_type;
			
			sectionTable[2][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Rate"));
			sectionTable[2][1] = m_rate;
			
            sectionTable[3][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Injection.Continuous"));
			sectionTable[3][1] = m_continuous;
						
			sectionTable[4][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Presentation.OnOff"));
			sectionTable[4][1] = m_onOff;
			
			AddComponent(sectionTable);

            // Called last, once the items exist and the table is added; calling it earlier would
            // leave overrides with null fields.
            setValues();
		}
		
        /// <summary>
        /// to override : set the table values
        /// </summary>
		protected virtual void setValues()
		{
			
		}
	}
}
