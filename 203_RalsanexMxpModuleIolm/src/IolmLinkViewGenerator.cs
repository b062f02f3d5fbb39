/*
 * Renders an OLM link-view picture for one link and returns it as encoded bytes through
 * MeasureImages.ConvertImageToByteArray. The image is drawn at a fixed 740 by 100 size, and data
 * with no measures gives no image and null bytes.
 */
namespace Ralsanex.Mxp.Module.Iolm
{
	using System.Diagnostics.CodeAnalysis;

	using Ralsanex.Mxp.Module.Common.Artifacts;
	using Ralsanex.Mxp.Module.Common;
	using Ralsanex.Olm;
	using Ralsanex.Renderer.Olm.Controls;
	using Ralsanex.Kernos;
	using System.Drawing;

	//
	// Olm Link view generator.
	//
	internal class IolmLinkViewGenerator
	{
		/// <summary>
		/// Return the link view stream
		/// </summary>
		internal static byte[] GetLinkViewStream(OlmData olmData, ThresholdsValidator thresholdsValidator,Unit unit)
		{
			// The rendered image is disposed once converted.
			using (var image = GetOlmLinkViewImage(olmData, thresholdsValidator, unit))
			{
				return image == null ? null : MeasureImages.ConvertImageToByteArray(image);
			}
		}

		/// <summary>
		/// Return the olm link view image
		/// </summary>
		private static Image GetOlmLinkViewImage(OlmData olmData, ThresholdsValidator thresholdsValidator,Unit unit)
		{
            if (olmData.Measures.Count > 0)
            {
                return LinkViewReport.GetImage(olmData, thresholdsValidator, new System.Drawing.Size(740, 100), unit, true, true);
            }

			return null;
		}
	}
}
