/*
 * Fills the received client data frame statistics for GFP. Three receive counters, for client data
 * bytes, client data frames and payload data bytes, each give a total count and a last-second
 * rate. These are written into inherited fields of the base section, along with a state for the
 * count. The constructor does nothing beyond the base constructor, and all values are set in the
 * setValues override.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Summary description for ReportSectionGfpFrameStatsRxClientDataFrames.
	/// </summary>
	public class ReportSectionGfpFrameStatsRxClientDataFrames : ReportSectionGfpStatsBaseClientDataFrames
	{

		public ReportSectionGfpFrameStatsRxClientDataFrames( System.Xml.XmlDocument inputData, string xPath ) : base( inputData, xPath )
		{
		}

		/// <summary>
		/// Protected method used to set the values in the table.
		/// </summary>
		protected override void setValues()
		{
			// The query is built from the InputData and XPath stored by the base section, because
			// setValues takes no arguments.
			QueryGfpStatisticRx gfpFrameStats = new QueryGfpStatisticRx( InputData, XPath );
			Ralsanex.Kernos.Globalization.Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;

			Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ICounter counterClientDataByte = gfpFrameStats.GetCounter(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EGfpCounterTypeRx.GfpCounterTypeRxClientDataByte);
			m_bytesCount.Text = string.Format( new Ralsanex.Protocol.Services.Presentation.CountFormatInfo(presentationTranslator), "{0}", counterClientDataByte.TotalCount );
			// The last-second count serves as the rate. It is converted to a 64-bit integer and
			// formatted with the GFP receive exponential format.
			m_bytesRate.Text = ((System.Int64)counterClientDataByte.LastSecondCount).ToString( Ralsanex.Protocol.Services.Presentation.StringManipulations.ExponentialFormatRxGfp );
			// A state is set on the count field only. The rate field's State is not assigned here.
			m_bytesCount.State = gfpFrameStats.GetMemberState("CounterClientDataByte");
			//***
			Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ICounter counterClientDataFrame = gfpFrameStats.GetCounter(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EGfpCounterTypeRx.GfpCounterTypeRxClientDataFrame);
			//***
			m_framesCount.Text = string.Format( new Ralsanex.Protocol.Services.Presentation.CountFormatInfo(presentationTranslator), "{0}", counterClientDataFrame.TotalCount );
			m_framesRate.Text = ((System.Int64)counterClientDataFrame.LastSecondCount).ToString( Ralsanex.Protocol.Services.Presentation.StringManipulations.ExponentialFormatRxGfp );
			m_framesCount.State = gfpFrameStats.GetMemberState("CounterClientDataFrame");
			//***
			Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ICounter counterDataByte = gfpFrameStats.GetCounter(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EGfpCounterTypeRx.GfpCounterTypeRxDataByte);
			//***
			m_payloadBytesCount.Text = string.Format( new Ralsanex.Protocol.Services.Presentation.CountFormatInfo(presentationTranslator), "{0}", counterDataByte.TotalCount );
			m_payloadBytesRate.Text = ((System.Int64)counterDataByte.LastSecondCount).ToString( Ralsanex.Protocol.Services.Presentation.StringManipulations.ExponentialFormatRxGfp );
			m_payloadBytesCount.State = gfpFrameStats.GetMemberState("CounterDataByte");			
		}
	}
}
