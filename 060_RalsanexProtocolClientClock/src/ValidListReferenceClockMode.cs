/*
 * Public list that maps each TestClockMode to a caption: External, Internal and LoopTimed. The
 * full or abbreviated form is chosen once, at construction, and the parameterless constructor
 * picks the full form.
 */
using Ralsanex.Protocol.Client.Clock.Properties;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Client.Clock
{
    public class ValidListReferenceClockMode: ValidListReference<TestClockMode>
    {
        public ValidListReferenceClockMode(): this(false)
        {
            
        }

        public ValidListReferenceClockMode(bool abbreviation)
        {
            // Either branch adds the same three modes in the same order; only the resource set
            // differs.
            if (abbreviation == true)
            {
                Add(TestClockMode.External, LanguageResources.AbbExternal);
                Add(TestClockMode.Internal, LanguageResources.AbbInternal);
                // LoopTimed is captioned with the Recovered resources in both forms.
                Add(TestClockMode.LoopTimed, LanguageResources.AbbRecovered);
            }
            else
            {
                Add(TestClockMode.External, LanguageResources.External);
                Add(TestClockMode.Internal, LanguageResources.Internal);
                Add(TestClockMode.LoopTimed, LanguageResources.Recovered);
            }            
        }
    }
}
