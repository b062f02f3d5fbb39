/*
 * Runs a remote call by passing its RemoteCallData config to the delegate registered for its
 * Action; as a Synch component, its failures reach the caller of Execute.
 */
using System;
using Ralsanex.Kernos;

namespace Ralsanex.Cfw {
  [CfwRunnableComponent(
    "Cfw.RemoteCallService",
    CfwRun.Synch,
    typeof(FrameworkContext))]
  public class RemoteCallService: BaseRunnableComponent {

    public RemoteCallService(IFramework framework)
      : base(framework, null) {
    }

    protected override void Run(IContext context, IRunnableListener listener) {
      RemoteCallServiceDelegates rcsd =
        RemoteCallServiceDelegates.Get(context);
      RemoteCallData rawCallData =
        GetConfig(context) as RemoteCallData;
      if (rawCallData == null) {
        throw new RemoteCallServiceException(Properties.Resources.RemoteCallDataEmpty);
      }
      RemoteCallDelegate callDelegate;
      // A null Action is rejected before the lookup, and an unregistered action raises
      // RemoteCallNotReady.
      if (rawCallData.Action != null && rcsd.ActionDelegates.TryGetValue(rawCallData.Action, out callDelegate)) {
        callDelegate(context, rawCallData);
      } else {
        throw new RemoteCallServiceException(Properties.Resources.RemoteCallNotReady);
      }
    }

    public override IConfig CreateDefaultConfig(IContext context) {
      // Returns a new instance on each call; it is not stored as the config.
      return new RemoteCallData();
    }

  }
}
