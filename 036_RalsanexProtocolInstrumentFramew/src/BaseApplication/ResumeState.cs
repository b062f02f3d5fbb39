/*
 * Outcome passed to ISuspendResumeListener.EndResumeTest: ResumeSuccess is 0, ResumeFailure 1.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    public enum ResumeState
    {
        ResumeSuccess,
        ResumeFailure
    }
}
