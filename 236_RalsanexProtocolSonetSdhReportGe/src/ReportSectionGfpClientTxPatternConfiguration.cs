/*
 * Builds the transmit pattern configuration section for a GFP client. It reads the adapter
 * configuration from the XML at the given path and adds a two-column item/value table. Its single
 * data row shows the internal packet size under a payload information size label.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	public class ReportSectionGfpClientTxPatternConfiguration : Ralsanex.Protocol.SonetSdh.ReportGenerator8100.Report8100Section
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="inputData">XmlDocument that has the XML input.</param>
		/// <param name="xPath">XPath to this section.</param>
		public ReportSectionGfpClientTxPatternConfiguration( System.Xml.XmlDocument inputData, string xPath ) : base( inputData, xPath )
		{
			Ralsanex.Kernos.Globalization.Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Ralsanex.Kernos.Globalization.Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
			//***
			Title = sonetTranslator.GetString("SonetSdh.Gfp.PatternConfiguration");
			//***
			QueryGfpFAdapterConfigurationTx fadapterConfig = new QueryGfpFAdapterConfigurationTx( inputData, xPath );
			//***
			Report8100Table gfpFAdapterConfiguration = new Report8100Table( 2, 2, false, true);

			gfpFAdapterConfiguration[0][0] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Common.Item") );
			gfpFAdapterConfiguration[0][1] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Common.Value") );
			//***
			gfpFAdapterConfiguration[1][0] = new Report8100TableRowItem( sonetTranslator.GetString("SonetSdh.Gfp.Client.PayloadInformationSize") );
			// The value and its state come from the query separately. The packet size is printed
			// with plain ToString, and the row state is looked up by the member name
			// InternalPacketSize.
			gfpFAdapterConfiguration[1][1] = new Report8100TableRowItem( fadapterConfig.InternalPacketSize.ToString() );
			gfpFAdapterConfiguration[1].State = fadapterConfig.GetMemberState("InternalPacketSize");

			//***
			AddComponent( gfpFAdapterConfiguration );
		}
	}
}
