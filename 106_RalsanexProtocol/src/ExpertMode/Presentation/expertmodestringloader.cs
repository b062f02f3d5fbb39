/*
 * Supplies the two labels that the expert-mode page model applies in LoadStrings, looking each one
 * up in the "ExpertMode" string table by key.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.ExpertMode.Presentation
{
    public class ExpertModeStringLoader : StringLoader, IExpertModeStringLoader
    {
        public ExpertModeStringLoader(IGlobalizationServices globalizationServices) :
            base(globalizationServices)
        {
        }

        public string ExpertModeStatus
        {
            // The status label uses the text stored under the PassFailVerdict key.
            get { return GetString(LanguageExpertMode.ID, "ExpertMode.PassFailVerdict"); }
        }

        public string ExpertModeVerdict
        {
            get { return GetString(LanguageExpertMode.ID, "ExpertMode.ExpertModeVerdict"); }
        }
    }
}
