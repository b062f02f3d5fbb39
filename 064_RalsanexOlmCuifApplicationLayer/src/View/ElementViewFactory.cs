/*
 * Chooses the element-control width provider for the current UI platform, read from the work
 * context's ApplicationInfoServices.
 */
using Ralsanex.Kernos.Framework.Core;


namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
	/// <summary>
	/// Class that provides element control instance
	/// </summary>
	public class ElementViewFactory
	{
		public static IElementControlPosition GetElementControlPosition(IWorkContext workContext)
		{
			IElementControlPosition element = null;
			SupportedUIPlatform currnetSupportedPlatform = workContext.Services.GetService<ApplicationInfoServices>().CurrentSupportedPlatform;
			if (currnetSupportedPlatform == SupportedUIPlatform.FTB1)
			{
				element = new FTB1ElementViewControls();
			}
			else if (currnetSupportedPlatform == SupportedUIPlatform.FTB200V2)
			{
				element = new SBElementViewControls();
			}
            // Any platform other than FTB1 or FTB200V2 leaves element null, so callers must handle
            // a null result.
            return element;
		}
    }
}
