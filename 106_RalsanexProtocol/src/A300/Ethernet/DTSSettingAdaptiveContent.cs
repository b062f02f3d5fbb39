/*
 * Adds a DTS status flag to the remote connection state kept by the RSC config base class. The
 * base class routes each RSC view configuration update to the override below, which refreshes the
 * DTS flag. The explicit interface properties then expose both the DTS flag and the inherited
 * connection values.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
	public sealed class DTSSettingAdaptiveContent : RscConfigSettingAdaptiveContent<IDTSSettingAdaptiveContent>, IDTSSettingAdaptiveContent
	{
		#region Constructor/Destructor

		public DTSSettingAdaptiveContent(IInvokable invokable) : base(invokable)
		{
		}
		
		#endregion

		#region Properties

		/// <summary>
		/// Reads false until a configuration update arrives with DTS on, since the backing field
		/// keeps its default until then.
		/// </summary>
		bool IDTSSettingAdaptiveContent.DTSStatus
		{
			get { return m_dtsStatus; }
		}
		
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

		#region Private Fields

		private bool m_dtsStatus;

		#endregion

        #region Protected Methods

		protected override bool OnRscViewConfigurationSettingChanged(IBaseObject baseObject)
		{
			IRscViewConfiguration rscViewConfiguration = baseObject as IRscViewConfiguration;
			Guard.ThrowIfParamNull(rscViewConfiguration, "rscViewConfiguration");

			bool newDtsStatus = rscViewConfiguration.DTSStatus;
			// Returns true only when the flag flips: stored false with an incoming true gives
			// true, while a repeated true gives false.
			if (m_dtsStatus != newDtsStatus)
			{
				m_dtsStatus = newDtsStatus;
				return true;
			}

			return false;
		}

		#endregion
	}
}
