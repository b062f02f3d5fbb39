/*
 * Listener for suspend and resume phases. The registration confirmation hands over the current
 * instrument State, and each test suspend or resume arrives as a Begin/End pair. EndResumeTest
 * carries both the resulting State and a ResumeState.
 */
using Ralsanex.Kernos.Instrument;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    public interface ISuspendResumeListener
    {
        #region methods
        void RegistrationConfirmation(State instrumentState);
        void UnregistrationConfirmation();
       
        void BeginSuspendTest();
        void EndSuspendTest();

        void BeginResumeTest();
        void EndResumeTest(State instrumentState, ResumeState resumeState);
        #endregion methods
    }
}
