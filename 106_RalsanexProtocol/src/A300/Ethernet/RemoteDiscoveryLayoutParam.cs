/*
 * Carries the remote discovery action to the toolbar presenter. The constructor rejects null, but
 * the public setter can later replace or clear the action.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.A300.Ethernet
{
	internal class RemoteDiscoveryLayoutParam : IRemoteDiscoveryLayoutParam
	{
		public RemoteDiscoveryLayoutParam(RemoteDiscoveryButtonAction remoteDiscoveryAction)
		{
			Guard.ThrowIfParamNull(remoteDiscoveryAction, "remoteDiscoveryAction");

			RemoteDiscoveryAction = remoteDiscoveryAction;
		}

		public RemoteDiscoveryButtonAction RemoteDiscoveryAction { get; set; }
	}
}
