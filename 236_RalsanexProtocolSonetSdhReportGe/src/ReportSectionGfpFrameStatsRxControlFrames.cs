/*
 * Builds the receive control frames table for GFP. One receive statistics query supplies the idle
 * frame and reserved control frame counters. Each becomes a row with a translated name, a
 * formatted total count and a row state. The table is built entirely in the constructor and added
 * as the section's only component.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Summary description for ReportSectionGfpFrameStatsRxControlFrames.
	/// </summary>
	public class ReportSectionGfpFrameStatsRxControlFrames : Report8100Section
	{
		public ReportSectionGfpFrameStatsRxControlFrames( System.Xml.XmlDocument inputData, string xPath ) : base( inputData,xPath )
		{
			// Translator & Data
			Ralsanex.Kernos.Globalization.Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
			Ralsanex.Kernos.Globalization.Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Title = sonetTranslator.GetString("SonetSdh.Gfp.Frames.ControlFrames");

			// Three rows by two columns: row 0 is the item/count header, row 1 is idle frames and
			// row 2 is reserved control frames.
			Report8100Table gfpFrameControlFrames = new Report8100Table( 3, 2, false, true );
			// The query reads the InputData and XPath properties kept by the base section rather
			// than the constructor arguments.
			QueryGfpStatisticRx gfpFrameStats = new QueryGfpStatisticRx( InputData, XPath );

			// Setting the table header
			gfpFrameControlFrames[0][0] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Common.Item") );
			gfpFrameControlFrames[0][1] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Statistics.Count") );

			Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ICounter counterIdleFrame = gfpFrameStats.GetCounter(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EGfpCounterTypeRx.GfpCounterTypeRxIdleFrame);
			gfpFrameControlFrames[1][0] = new Report8100TableRowItem( sonetTranslator.GetString("SonetSdh.Gfp.Frames.IdleFrames") );
			// Total counts go through CountFormatInfo as the format provider. No rate column is
			// shown for control frames.
			gfpFrameControlFrames[1][1] = new Report8100TableRowItem( string.Format( new Ralsanex.Protocol.Services.Presentation.CountFormatInfo(presentationTranslator), "{0}", counterIdleFrame.TotalCount ) );
			gfpFrameControlFrames[1].State = gfpFrameStats.GetMemberState("CounterIdleFrame");
			//***
			Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ICounter counterReservedControlFrame = gfpFrameStats.GetCounter(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EGfpCounterTypeRx.GfpCounterTypeRxReservedControlFrame );
			gfpFrameControlFrames[2][0] = new Report8100TableRowItem( sonetTranslator.GetString("SonetSdh.Gfp.Reserved") );
			gfpFrameControlFrames[2][1] = new Report8100TableRowItem( string.Format( new Ralsanex.Protocol.Services.Presentation.CountFormatInfo(presentationTranslator), "{0}", counterReservedControlFrame.TotalCount ) );
			// The row state is looked up by member name, separately from the counter value.
			gfpFrameControlFrames[2].State = gfpFrameStats.GetMemberState("CounterReservedControlFrame");

			//****************************************************
			// adding the item to the collection
			AddComponent( gfpFrameControlFrames );
		}
	}
}
