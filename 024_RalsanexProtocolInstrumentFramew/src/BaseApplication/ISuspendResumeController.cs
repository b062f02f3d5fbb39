/*
 * Declares begin and end pairs for suspending and resuming a test. Only EndResumeTest carries
 * data, an instrument State and a ResumeState, and InstrumentState is write-only.
 */
using Ralsanex.Kernos.Instrument;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public interface ISuspendResumeController
    {
        void BeginSuspendTest();
        void EndSuspendTest();
        void BeginResumeTest();
        void EndResumeTest(State instrumentState, ResumeState resumeState);

        State InstrumentState {set;}
    }
}
