/*
 * Assembles the E2 receive section of the report. It picks a title variant by whether the
 * instrument data is International or SDH, and adds the receive configuration subsection. It then
 * adds a translated Statistics container holding the error, alarm and spare-bits tables, all built
 * from the same instrument data and XPath.
 */
using System.Xml;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100;
using Ralsanex.Kernos.Globalization;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Report section details E2 receive results
	/// </summary>
	public class ReportSectionE2Rx : Report8100Section
	{	
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="inputData">Data obtained from instrument.</param>
		/// <param name="xPath">To query inputData on particular data.</param>
		public ReportSectionE2Rx(XmlDocument inputData, string xPath)
			: base(inputData, xPath)
		{	
			Translator aTranslator = TranslatorManager.GetTranslatorManager().ApplicationTranslator;
			Translator pTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			// The query decides which title variant is used.
			QueryIsInternationnalOrSdh8100 queryIsIntlSdh = new QueryIsInternationnalOrSdh8100(inputData);
			//we select the good xml file regardless of the Sdh type.
			string intlSDHKey = ".International";
			// When the data is not International, the key becomes Application8100.Title.SDH.E2Rx;
			// otherwise it is Application8100.Title.International.E2Rx.
			if (!queryIsIntlSdh.isInternationnal)
			{
				intlSDHKey = ".SDH";
			}
			Title =  aTranslator.GetString("Application8100.Title" + intlSDHKey + ".E2Rx");
			
			ReportSectionE2RxConfig rxConfig = new ReportSectionE2RxConfig(inputData, XPath);

			AddComponent(rxConfig);
			
			// Statistics
			Report8100SectionContainer statisticContainer = new Report8100SectionContainer(pTranslator.GetString("Protocol.Common.Statistics"));
			// The alarms are built before the errors, but the AddReportSection calls below decide
			// the order they are handed to the container.
			ReportSectionE2RxStatisticAlarms alarms = new ReportSectionE2RxStatisticAlarms(inputData, XPath);
			ReportSectionE2RxStatisticErrors errors = new ReportSectionE2RxStatisticErrors(inputData, XPath);

			#region Spare Bits
			ReportSectionE2RxStatisticSpareBits spareBits = new ReportSectionE2RxStatisticSpareBits(inputData, XPath);
			#endregion 

			// Errors go into the container first, then alarms, then spare bits.
			statisticContainer.AddReportSection(errors);
			statisticContainer.AddReportSection(alarms);
			statisticContainer.AddReportSection(spareBits);
			// The container is added after the configuration subsection, so it follows it in this
			// section's components.
			AddComponent(statisticContainer);
		}
		#endregion 
	}
}
