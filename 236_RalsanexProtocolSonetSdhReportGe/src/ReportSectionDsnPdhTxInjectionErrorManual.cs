/*
 * Abstract base for manual error injection sections of DSn/PDH transmit reports. It builds a
 * three-row, two-column table with a header, a type row and an amount row, adds it, and then calls
 * setValues so a subclass can write into the type and amount items. The table and the fields hold
 * the same item objects, so an override only needs to update the fields.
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
    /// Inject errors in a transmitted DSn/PDH signal (manual configuration)
    /// </summary>
	public abstract class ReportSectionDsnPdhTxInjectionErrorManual : Report8100Section
	{
        /// <summary>
        /// Error type
        /// </summary>
		protected Report8100TableRowItem m_type;
        /// <summary>
        /// Amount of Error
        /// </summary>
		protected Report8100TableRowItem m_amount;

        /// <summary>
        /// Constructor
        /// </summary>
		protected ReportSectionDsnPdhTxInjectionErrorManual(XmlDocument inputData, String xPath)
            : base(inputData, xPath)
		{
			Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			
			Title = presentationTranslator.GetString("Protocol.Injection.Manual");

            //type and amount
			m_type = new Report8100TableRowItem();
			// Both items are created empty and placed in the table; setValues later fills their
			// text and state.
			m_amount = new Report8100TableRowItem();

            //build the table
			Report8100Table sectionTable = new Report8100Table(3, 2, false, true);
			sectionTable[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
			sectionTable[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));
			
			sectionTable[1][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Type"));
			sectionTable[1][1] = m_type;
			
			sectionTable[2][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Amount"));
			sectionTable[2][1] = m_amount;

			AddComponent(sectionTable);

            // Kept after the table is built so overrides find both fields non-null; it still runs
            // before any subclass constructor body.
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
