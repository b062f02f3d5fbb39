/*
 * Supplies three threshold labels for the RFC 2544 latency expert-mode view, each looked up
 * through the base StringLoader on every property read. The global threshold comes from the
 * expert-mode language table, and the verdict and latency thresholds come from the Rfc table, each
 * by a fixed key.
 */
namespace Ralsanex.Protocol.Rfc.Presentation
{
	public class ExpertModeRfc2544LatencyStringLoader : Ralsanex.Protocol.Design.Presentation.StringLoader, IExpertModeRfc2544LatencyStringLoader
	{
		public ExpertModeRfc2544LatencyStringLoader(Ralsanex.Protocol.Design.Presentation.IGlobalizationServices globalizationServices)
			: base(globalizationServices)
		{
		}

		public string GlobalThreshold
		{
			get
			{
                return GetString(Ralsanex.Protocol.Design.Presentation.LanguageExpertMode.ID, "ExpertMode.Threshold");
			}
		}

		public string VerdictThreshold
		{
			get
			{
                return GetString(Ralsanex.Protocol.Design.Presentation.LanguageRfc.ID, "Rfc.Config.VerdictThreshold");
			}
		}

        public string LatencyThreshold
        {
            get
            {
                return GetString(Ralsanex.Protocol.Design.Presentation.LanguageRfc.ID, "Rfc.Abbreviated.LatencyThreshold");
            }
        }
    }
}
