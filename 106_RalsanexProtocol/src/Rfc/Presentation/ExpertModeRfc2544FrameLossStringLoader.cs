using SuiCF = Ralsanex.Protocol.Design.Presentation.CF ;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    /// <summary>
    /// string loader for faster access to strings defined in the
    /// file ExpertModeRfc2544FrameLossPage.resx
    /// </summary>
    public class ExpertModeRfc2544FrameLossStringLoader : StringLoader, IExpertModeRfc2544FrameLossStringLoader
    {
        /// <summary>
        /// constructor with globalisation services as parameter
        /// </summary>
        /// <param name="globalizationServices">globalization services</param>
        public ExpertModeRfc2544FrameLossStringLoader(IGlobalizationServices globalizationServices)
            : base(globalizationServices)
        {
        }
        
        /// <summary>
        /// gets the stateByString for GlobalThreshold
        /// </summary>
        public string GlobalThreshold
        {
            get
            {
                // Taken from the expert mode resource set instead of the RFC set, so this label
                // follows the general expert mode threshold wording.
                return GetString(LanguageExpertMode.ID, "ExpertMode.Threshold");
            }
        }
        /// <summary>
        /// gets the stateByString for VerdictThreshold
        /// </summary>
        public string VerdictThreshold
        {
            get
            {
                // Looked up on every access rather than cached, so the text follows the current
                // language of the globalization services.
                return GetString(LanguageRfc.ID, "Rfc.Config.VerdictThreshold");
            }
        }
        /// <summary>
        /// gets the stateByString for FrameLossMaxRate
        /// </summary>
        public string FrameLossMaxRate
        {
            get
            {
                // Uses the abbreviated resource key, which keeps the label short enough for the
                // threshold screen.
                return GetString(LanguageRfc.ID, "Rfc.Abbreviated.FrameLossMaximumRateAbbrev");
            }
        }
        /// <summary>
        /// gets the stateByString for FrameLossThreshold
        /// </summary>
        public string FrameLossThreshold
        {
            get
            {
                // Abbreviated key as well; the resource id must match the entry name in the RFC
                // language resources exactly.
                return GetString(LanguageRfc.ID, "Rfc.Abbreviated.FrameLossThreshold");
            }
        }
    }
    
}
