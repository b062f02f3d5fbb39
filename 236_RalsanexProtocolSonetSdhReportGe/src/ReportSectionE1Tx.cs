using System.Text;
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100;
using Ralsanex.Protocol.Design.ReportGenerator;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Report section provides details on E1 transmit particulars.
	/// </summary>
	public class ReportSectionE1Tx : Report8100Section
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="inputData">Instrument data</param>
		/// <param name="xPath">Not used</param>
		public ReportSectionE1Tx(XmlDocument inputData, string xPath)
			:base(inputData, xPath)
		{
			// Composes the E1 transmit section: configuration first, then alarm injection, error
			// injection and spare bits, in that order.
			Translator translator = TranslatorManager.GetTranslatorManager().ApplicationTranslator;
			QueryIsInternationnalOrSdh8100 queryIsIntlSdh = new QueryIsInternationnalOrSdh8100(inputData);
			//we select the good xml file regardless of the Sdh type.
			string intlSDHKey = ".International";
			// The title key depends on the instrument mode: ".International" when it is
			// international, ".SDH" otherwise.
			if (!queryIsIntlSdh.isInternationnal)
			{
				intlSDHKey = ".SDH";
			}
			Title = translator.GetString("Application8100.Title" + intlSDHKey + ".E1Tx");

			ReportSectionE1TxConfig e1TxConfig = new ReportSectionE1TxConfig(inputData, XPath);
			// The order of these AddComponent calls is the order the subsections appear in the
			// report.
			AddComponent(e1TxConfig);

			ReportSectionE1TxInjectionAlarms injectionAlarms = new ReportSectionE1TxInjectionAlarms(inputData, XPath);
			ReportSectionE1TxInjectionErrors injectionErrors = new ReportSectionE1TxInjectionErrors(inputData, XPath);
			ReportSectionE1TxInjectionSpareBits injectionSpareBits = new ReportSectionE1TxInjectionSpareBits(inputData, XPath);
			AddComponent(injectionAlarms);
			AddComponent(injectionErrors);
			AddComponent(injectionSpareBits);
		}
	}
}
