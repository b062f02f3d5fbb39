using System.Text;
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Declared nowhere; written after ReportSectionSectionRsTxInjectionErrors (manual, then automated
	/// injection) for ReportSectionLowOrderPathTx, which adds it.
	/// </summary>
	public class ReportSectionLowOrderPathTxInjectionErrors : Report8100Section
	{
		public ReportSectionLowOrderPathTxInjectionErrors (XmlDocument inputData, string xPath) :
			base (inputData, xPath)
		{
			Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;

			this.Title = presentationTranslator.GetString("Protocol.Injection.ErrorInjection");

			QueryLopInjection injection = new QueryLopInjection(inputData, xPath);

			StringBuilder keyName = new StringBuilder ("SonetSdh.Errors.Lop");
			if (!DataPathBuilder.IsSdh (XPath))
			{
				keyName.Append (".Sonet");
			}

			Report8100Table manualTable = new Report8100Table(3, 2, false, true);
			manualTable[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
			manualTable[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));
			manualTable[1][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Type"));
			manualTable[1][1] = new Report8100TableRowItem(StringManipulations.GetStringFromEnumValue (injection.GetErrorType(EErrorGenerationMode.ErrorGenerationModeManual).GetType(), (long)injection.GetErrorType(EErrorGenerationMode.ErrorGenerationModeManual), sonetTranslator, keyName.ToString()));
			manualTable[1].State = injection.GetMemberState("ManualErrorType");
			manualTable[2][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Amount"));
			manualTable[2][1] = new Report8100TableRowItem(injection.AmountOfManualErrors.ToString());
			manualTable[2].State = injection.GetMemberState("AmountOfManualErrors");

			Report8100Table autoTable = new Report8100Table(5, 2, false, true);
			autoTable[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
			autoTable[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));
			autoTable[1][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Type"));
			autoTable[1][1] = new Report8100TableRowItem(StringManipulations.GetStringFromEnumValue (injection.GetErrorType(EErrorGenerationMode.ErrorGenerationModeAutomated).GetType(), (long)injection.GetErrorType(EErrorGenerationMode.ErrorGenerationModeAutomated), sonetTranslator, keyName.ToString()));
			autoTable[1].State = injection.GetMemberState("AutomatedErrorType");
			autoTable[2][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Rate"));
			autoTable[2][1] = new Report8100TableRowItem(injection.AutomatedErrorRate.ToString (StringManipulations.ExponentialFormatTx));
			autoTable[2].State = injection.GetMemberState("AutomatedErrorRate");
			autoTable[3][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Injection.Continuous"));
			autoTable[3][1] = new Report8100TableRowCheckBoxItem(injection.AutomatedErrorContinuousModeStatus);
			autoTable[3].State = injection.GetMemberState("AutomatedErrorContinuousModeStatus");
			autoTable[4][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Presentation.OnOff"));
			autoTable[4][1] = new Report8100TableRowCheckBoxItem(injection.AutomatedErrorGenerationStatus);
			autoTable[4].State = injection.GetMemberState("AutomatedErrorGenerationStatus");

			AddComponent(new InjectionPart(inputData, xPath, presentationTranslator.GetString("Protocol.Injection.Manual"), manualTable));
			AddComponent(new InjectionPart(inputData, xPath, presentationTranslator.GetString("Protocol.Injection.Automated"), autoTable));
		}

		/// <summary>The manual or the automated injection table under its own title.</summary>
		private class InjectionPart : Report8100Section
		{
			public InjectionPart(XmlDocument inputData, string xPath, string title, Report8100Table table) :
				base (inputData, xPath, title)
			{
				AddComponent(table);
			}
		}
	}
}
