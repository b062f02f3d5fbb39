/*
 * Fills the received client management frame statistics for GFP. Two receive counters, for
 * management bytes and management frames, each give a total count, a last-second rate and a state
 * for the count. These are written into fields inherited from the base section. The constructor
 * does nothing beyond the base constructor.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Summary description for ReportSectionGfpFrameStatsRxClientManagementFrames.
	/// </summary>
	public class ReportSectionGfpFrameStatsRxClientManagementFrames : ReportSectionGfpStatsBaseClientManagementFrames
	{

		public ReportSectionGfpFrameStatsRxClientManagementFrames( System.Xml.XmlDocument inputData, string xPath ) : base( inputData, xPath )
		{
		}

		/// <summary>
		/// Protected method used to set the values in the table.
		/// </summary>
		protected override void setValues()
		{
			// InputData and XPath are the values stored by the base section. A new query is built
			// each time setValues runs.
			QueryGfpStatisticRx gfpFrameStats = new QueryGfpStatisticRx( InputData, XPath );
			Ralsanex.Kernos.Globalization.Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;

			//***********//
			Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ICounter counterClientMgtByte = gfpFrameStats.GetCounter(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EGfpCounterTypeRx.GfpCounterTypeRxClientMgtByte);
			m_bytesCount.Text = string.Format( new Ralsanex.Protocol.Services.Presentation.CountFormatInfo(presentationTranslator), "{0}", counterClientMgtByte.TotalCount );
			m_bytesRate.Text = ((System.Int64)counterClientMgtByte.LastSecondCount).ToString( Ralsanex.Protocol.Services.Presentation.StringManipulations.ExponentialFormatRxGfp );
			// A state is set on the count field only.
			m_bytesCount.State = gfpFrameStats.GetMemberState("CounterClientMgtByte");
			//***********//
			Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ICounter counterClientMgtFrame = gfpFrameStats.GetCounter(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EGfpCounterTypeRx.GfpCounterTypeRxClientMgtFrame);
			m_framesCount.Text = string.Format( new Ralsanex.Protocol.Services.Presentation.CountFormatInfo(presentationTranslator), "{0}", counterClientMgtFrame.TotalCount );
			// The last-second count is converted to a 64-bit integer before the GFP receive
			// exponential format is applied, just as for the bytes above.
			m_framesRate.Text = ((System.Int64)counterClientMgtFrame.LastSecondCount).ToString( Ralsanex.Protocol.Services.Presentation.StringManipulations.ExponentialFormatRxGfp );
			m_framesCount.State = gfpFrameStats.GetMemberState("CounterClientMgtFrame");
		}
	}
}
