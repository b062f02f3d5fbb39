/*
 * Fills the valid list of time modes with two entries, Relative then Absolute, each paired with
 * its localized label from LanguageResources.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.TestCaseHandler.Properties;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    public class ValidListReferenceTimeMode : ValidListReference<TimeMode>
    {
        public ValidListReferenceTimeMode()
        {
            Add(TimeMode.Relative, LanguageResources.Relative);
            Add(TimeMode.Absolute, LanguageResources.Absolute);
        }
    }
}
