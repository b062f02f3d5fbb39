/*
 * Maps each of the four TestStatus values to a localized label from LanguageResources;
 * TestStatusPresenter passes it to ValueTranslatorEnum to render the status text.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.TestCaseHandler.Properties;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    class ValidListReferenceTestStatus : ValidListReference<TestStatus>
    {
        public ValidListReferenceTestStatus()
        {
            Add(TestStatus.Aborted, LanguageResources.Aborted);
            Add(TestStatus.Completed, LanguageResources.Completed);
            Add(TestStatus.Idle, LanguageResources.Idle);
            Add(TestStatus.InProgress, LanguageResources.InProgress);
        }
    }
}
