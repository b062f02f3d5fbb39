/*
 * Builds the receive frame statistics section as a container. It sets a translated title and adds
 * seven child sections in a fixed order: data frames, management frames, control frames, other
 * frames, total frames, mismatch and transport layer. Every child gets the same input document and
 * this section's XPath property, and reads its own data from there.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Summary description for ReportSectionGfpFrameStatsRx.
	/// </summary>
	public class ReportSectionGfpFrameStatsRx : Report8100Section
	{
		/// <summary>
		/// Children receive XPath, the value held by the base section, rather than the raw xPath
		/// argument.
		/// </summary>
		public ReportSectionGfpFrameStatsRx( System.Xml.XmlDocument inputData, string xPath ) : base( inputData,xPath )
		{
			// Translator & Data
			Ralsanex.Kernos.Globalization.Translator applicationTranslator = TranslatorManager.GetTranslatorManager().ApplicationTranslator;
			Title = applicationTranslator.GetString("Application8100.Title.GFPFrameStatsRx");

			// Client Data Frames
			ReportSectionGfpFrameStatsRxClientDataFrames gfpFrameClientDataFrames = new ReportSectionGfpFrameStatsRxClientDataFrames( inputData, XPath );
			// Each child is added right after it is built. The order of these AddComponent calls
			// is the order in which the subsections join this section.
			AddComponent( gfpFrameClientDataFrames );

			// Management of Frames
			ReportSectionGfpFrameStatsRxClientManagementFrames gfpFrameClientManagementFrames = new ReportSectionGfpFrameStatsRxClientManagementFrames( inputData, XPath );
			AddComponent( gfpFrameClientManagementFrames );

			// Control Frames
			ReportSectionGfpFrameStatsRxControlFrames gfpFrameControlFrames = new ReportSectionGfpFrameStatsRxControlFrames( inputData, XPath );
			AddComponent( gfpFrameControlFrames );

			// Other Frames
			ReportSectionGfpFrameStatsRxOtherFrames gfpFrameOtherFrames = new ReportSectionGfpFrameStatsRxOtherFrames( inputData, XPath );
			AddComponent( gfpFrameOtherFrames );

			// Total Frames
			ReportSectionGfpFrameStatsRxTotalFrames gfpFrameTotalFrames = new ReportSectionGfpFrameStatsRxTotalFrames( inputData, XPath );
			AddComponent( gfpFrameTotalFrames );

			// Mismatch
			ReportSectionGfpFrameStatsRxMismatch gfpFrameMismatchFrames = new ReportSectionGfpFrameStatsRxMismatch( inputData, XPath );
			AddComponent( gfpFrameMismatchFrames );

			// Transport Layer
			ReportSectionGfpFrameStatsRxTransportLayer gfpFrameTransportFrames = new ReportSectionGfpFrameStatsRxTransportLayer( inputData, XPath );
			AddComponent( gfpFrameTransportFrames );

		}
	}
}
