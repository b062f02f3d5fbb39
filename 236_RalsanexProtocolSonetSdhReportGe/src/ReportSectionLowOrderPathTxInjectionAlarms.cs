using System.Text;
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Declared nowhere; written after ReportSectionSectionRsTxInjectionAlarms for ReportSectionLowOrderPathTx, which adds it: the
	/// injected alarm type and its on/off generation status.
	/// </summary>
	public class ReportSectionLowOrderPathTxInjectionAlarms : Report8100Section
	{
		public ReportSectionLowOrderPathTxInjectionAlarms (XmlDocument inputData, string xPath) :
			base (inputData, xPath)
		{
			Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;

			this.Title = presentationTranslator.GetString("Protocol.Injection.AlarmGeneration");

			QueryLopInjection injection = new QueryLopInjection(inputData, xPath);
			Report8100Table table = new Report8100Table(3, 2, false, true);

			table[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
			table[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));

			StringBuilder keyName = new StringBuilder ("SonetSdh.Alarms.Lop");
			if (!DataPathBuilder.IsSdh (XPath))
			{
				keyName.Append (".Sonet");
			}

			table[1][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Type"));
			table[1][1] = new Report8100TableRowItem(StringManipulations.GetStringFromEnumValue (injection.AlarmType.GetType(), (long)injection.AlarmType, sonetTranslator, keyName.ToString()));
			table[1].State = injection.GetMemberState("AlarmType");

			string statusSz = injection.AlarmGenerationStatus ? "Protocol.Injection.Generation.Enabled" : "Protocol.Injection.Generation.Disabled";
			table[2][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Presentation.OnOff"));
			table[2][1] = new Report8100TableRowItem(presentationTranslator.GetString(statusSz));
			table[2].State = injection.GetMemberState("AlarmGenerationStatus");

			AddComponent(table);
		}
	}
}
