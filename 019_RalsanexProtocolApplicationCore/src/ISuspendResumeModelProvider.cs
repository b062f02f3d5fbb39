/*
 * Model provider that exposes the suspend/resume notifier, the same member IStartStopModelProvider
 * also declares.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

using Ralsanex.Protocol.Client.Framework.Types;



namespace Ralsanex.Protocol.Application.Core

{
    public interface ISuspendResumeModelProvider

        : IModelProvider

    {

        ISuspendResumeNotifier SuspendResumeNotifier { get; }

    }

}
