/*
 * Event arguments for updates from the overhead statistics wrapper. The class implements
 * IMultiplexSectionOhStatisticRx, giving it the wrapper's member set, yet it declares no fields.
 * Every getter and GetOhByte throws NotImplementedException, so handlers query the
 * MultiplexSectionOhStatisticRx wrapper for APS, sync-status, SS-bit or overhead-byte values.
 */
using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[Serializable]
	public class MultiplexSectionOhStatisticRxEventArgs : BaseObjectEventArgs, IMultiplexSectionOhStatisticRx
	{
		#region IMultiplexSectionOhStatisticRx Members

		public EApsLinearRequest ApsLinearRequest
		{
			get
			{
				// Throws on read, as each getter below does.
				throw new NotImplementedException();
			}
		}

		public EApsRingRequest ApsRingRequest
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		public EApsRingNodeId ApsDestinationNodeId
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		public EApsLinearChannelId ApsChannel
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		public EApsLinearOperationMode ApsLinearOperationMode
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		public EApsRingOperationMode ApsRingOperationMode
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		public EApsRingBridgeRequest ApsBridgeRequest
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		public EApsRingNodeId ApsSourceNodeId
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		public EApsLinearChannelId ApsProtectedChannel
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		public ESynchStatusMessage SynchStatusMessage
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		public ESsBits SsBits
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		public EApsLinearArchitecture ApsArchitecture
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		/// <summary>
		/// Throws for any ohByte; the wrapper's GetOhByte is the path that reaches the instrument
		/// object.
		/// </summary>
		public int GetOhByte(EMultiplexSectionOhByte ohByte)
		{
			throw new NotImplementedException();
		}

		#endregion
	}
}
