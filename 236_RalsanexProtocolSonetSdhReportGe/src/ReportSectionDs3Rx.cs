/*
 * Builds the DS3 receive page: a title picked by instrument mode, then a framing configuration
 * section, then alarm and error statistics sections, all reading the same XML document and path.
 */
using System;
using System.Text;
using System.Xml;
using Ralsanex.Kernos.Globalization;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionDs3Rx : Report8100Section
	{
		public ReportSectionDs3Rx(XmlDocument inputData, String xPath)
            : base(inputData, xPath)
		{
			Translator applicationTranslator = TranslatorManager.GetTranslatorManager().ApplicationTranslator;

			// The mode query reads only the document, not the path.
			QueryIsInternationnalOrSdh8100 q = new QueryIsInternationnalOrSdh8100(inputData);
			// With isInternationnal false the key becomes "Application8100.Title.SDH.DS3Rx";
			// otherwise it is "Application8100.Title.International.DS3Rx".
			string suffixTitle = ".International";
			if (q.isInternationnal == false)
			{
				suffixTitle = ".SDH";
			}
						
			Title =  applicationTranslator.GetString("Application8100.Title" + suffixTitle + ".DS3Rx");

			//DS3 config
			ReportSectionDs3RxConfig config = new ReportSectionDs3RxConfig(inputData, XPath);
			AddComponent(config);
				
			//DS3 statistics 
			ReportSectionDs3RxStatisticAlarms alarmsStatistic = new ReportSectionDs3RxStatisticAlarms(inputData, XPath);
			ReportSectionDs3RxStatisticErrors errorsStatistic = new ReportSectionDs3RxStatisticErrors(inputData, XPath);
			AddComponent(alarmsStatistic);
			AddComponent(errorsStatistic);

		}
	}
}
