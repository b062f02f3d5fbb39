/*
 * Localized-string source for the RFC 2544 expert-mode page; it only passes its globalization
 * services to the base StringLoader.
 */
namespace Ralsanex.Protocol.ExpertMode.Presentation
{
	public class ExpertModeRfc2544StringLoader : Ralsanex.Protocol.Design.Presentation.StringLoader, IExpertModeRfc2544StringLoader
	{
		public ExpertModeRfc2544StringLoader(Ralsanex.Protocol.Design.Presentation.IGlobalizationServices globalizationServices)
			: base(globalizationServices)
		{
		}
    }
}
