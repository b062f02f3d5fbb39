/*
 * Assembles the transmit part of a VCAT group report under a translated title. It creates a
 * configuration subsection and a members subsection, passes both the same XML document and XPath,
 * and adds them in that order, configuration first.
 */
using System.Xml;

using Ralsanex.Kernos.Globalization;
using Ralsanex.Kernos.Shell;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Summary description for ReportSectionVcatGroupTx.
	/// </summary>
	public class ReportSectionVcatGroupTx : Report8100Section
	{
		#region Public Methods

		public ReportSectionVcatGroupTx(XmlDocument inputData, string xPath) : base(inputData, xPath)
		{
			Translator applicationTranslator = TranslatorManager.GetTranslatorManager().ApplicationTranslator;
			
			this.Title = applicationTranslator.GetString("Application8100.Title.VCATTx");
			
			ReportSectionVcatGroupTxConfiguration configurationSection = new ReportSectionVcatGroupTxConfiguration(inputData, XPath);
			this.AddComponent(configurationSection);

			ReportSectionVcatGroupTxMembers      membersSection	   = new ReportSectionVcatGroupTxMembers(inputData, XPath);
			this.AddComponent(membersSection);
		}

		#endregion


	}
}
