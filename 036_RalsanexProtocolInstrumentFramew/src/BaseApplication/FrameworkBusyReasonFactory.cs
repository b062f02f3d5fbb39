/*
 * Creates busy-reason objects through explicit IFrameworkBusyReasonFactory members only, so
 * callers must hold the interface type to use them.
 */
using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    [Serializable]
    public class FrameworkBusyReasonFactory : IFrameworkBusyReasonFactory
    {
        IBusyReason IFrameworkBusyReasonFactory.GetApplyCandidateTestReason()
        {
            // The ID comes from InstrumentServices, so the apply-candidate reason always carries
            // that one fixed identifier.
            return new BusyReason(InstrumentServices.BusyTestApplyCandidateTestReasonID);
        }

        IUnhandledBusyReason IFrameworkBusyReasonFactory.GetUnhandledReason()
        {
            // The parameterless form passes null as the inner reason.
            return new UnhandledBusyReason(null);
        }

        IUnhandledBusyReason IFrameworkBusyReasonFactory.GetUnhandledReason(IBusyReason unhandledReason)
        {
            return new UnhandledBusyReason(unhandledReason);
        }
    }
}
