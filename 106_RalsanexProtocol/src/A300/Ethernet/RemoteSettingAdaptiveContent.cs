/*
 * Exposes the remote connection state gathered by the RSC config base class through explicit
 * interface properties, and adds no state of its own.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet 
{
    public sealed class RemoteSettingAdaptiveContent : RscConfigSettingAdaptiveContent<IRemoteSettingAdaptiveContent>, IRemoteSettingAdaptiveContent
    {
		#region Constructor/Destructor

		public RemoteSettingAdaptiveContent(IInvokable invokable) : base(invokable)
		{
		}
		
		#endregion

		#region Properties

		bool IRemoteSettingAdaptiveContent.ConnectionStatus
		{
			get { return ConnectionStatus; }
		}
		
		bool IRemoteSettingAdaptiveContent.RemoteStatus
		{
			get { return RemoteStatus; }
		}
		
        ERemoteConnectionType IRemoteSettingAdaptiveContent.RemoteConnectionType
		{
			get { return RemoteConnectionType; }
		}
		
		bool IRemoteSettingAdaptiveContent.ThirdPartyConnectionStatus
		{
			get { return ThirdPartyConnectionStatus; }
		}

		#endregion

        #region Overriden Protected Methods

		protected override bool OnRscViewConfigurationSettingChanged(IBaseObject baseObject)
		{
			// No extra fields depend on the RSC view configuration here, so only the base class's
			// RemoteStatus comparison decides whether a configuration update counts as a change.
			return false;
		}

		#endregion
    }
}
