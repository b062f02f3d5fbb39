/*
 * Builds the statistics section of a report for the transmit side of a GFP client adapter. It
 * queries the input XML at the given path. If the data is present and supported, it adds a
 * two-column item/value table with one data row, which holds the total discarded-packet count and
 * that row's state.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Summary description for ReportSectionGfpClientTxFAdapterStatistic.
	/// </summary>
	public class ReportSectionGfpClientTxFAdapterStatistic : Report8100Section
	{
		/// <summary>
		/// The title is set before the support check, so an unsupported section still has its
		/// heading but no table.
		/// </summary>
		public ReportSectionGfpClientTxFAdapterStatistic( System.Xml.XmlDocument inputData, string xPath ) : base( inputData, xPath )
		{
			// get translator
			Ralsanex.Kernos.Globalization.Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Ralsanex.Kernos.Globalization.Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
			//***
			Title = presentationTranslator.GetString("Protocol.Statistics");
			//***
			QueryGfpFAdapterStatisticTx fadapterStats = new QueryGfpFAdapterStatisticTx( inputData, xPath );
			// Missing XML data or an unsupported object state ends the build here. The section is
			// marked unsupported, and GetCounter is never reached.
			if ( ( fadapterStats.isInXmlData()==false ) || 
				( fadapterStats.GetObjectState() == Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState.ObjectStateUnsupported ) )
			{
				State = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState.ObjectStateUnsupported;
				// If there is no data we are done
				return;
			}
			//***	
			Report8100Table fadapterTable = new Report8100Table( 2, 2, false, true);
			fadapterTable[0][0] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Common.Item") );
			fadapterTable[0][1] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Common.Value") );
			//***
			Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ICounter discardedPacketCounter = fadapterStats.GetCounter( Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EGfpFAdapterCounterTypeTx.GfpFAdapterCountTypeTxDiscardedPacket );
			fadapterTable[1][0] = new Report8100TableRowItem( sonetTranslator.GetString( "SonetSdh.Gfp.Client.DiscardedPackets" ) );
			// TotalCount is shown with plain ToString, not through the CountFormatInfo formatting
			// that other sections use for counts.
			fadapterTable[1][1] = new Report8100TableRowItem( discardedPacketCounter.TotalCount.ToString() );
			fadapterTable[1].State = fadapterStats.GetMemberState( "CounterDiscardedPacket" );
			//***
			AddComponent( fadapterTable );
		}
	}
}
