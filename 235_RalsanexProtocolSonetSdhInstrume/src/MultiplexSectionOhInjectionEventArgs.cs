/*
 * Event arguments raised when the overhead injection wrapper reports an update. The class
 * implements IMultiplexSectionOhInjection, so it has the same member set as the wrapper. It
 * declares no fields, and every one of those members throws NotImplementedException. A handler
 * that needs APS, sync-status or overhead-byte values reads them from the
 * MultiplexSectionOhInjection wrapper instead.
 */
using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// Serializable lets the runtime's serializers accept instances, for example when args travel
	/// by value to another application domain. Serializing an instance also needs
	/// BaseObjectEventArgs to be serializable.
	/// </summary>
	[Serializable]
	public class MultiplexSectionOhInjectionEventArgs : BaseObjectEventArgs, IMultiplexSectionOhInjection
	{
		#region IMultiplexSectionOhInjection Members

		public EApsSwitchingMode ApsSwitchingMode
		{
			get
			{
				// Throws on read, as every member below does. Code that treats these args as an
				// IMultiplexSectionOhInjection therefore fails at the first member it touches.
				throw new NotImplementedException();
			}
		}

		public ComApsArchitectureList GetAvailableApsArchitectures()
		{
			throw new NotImplementedException();
		}

		public ComApsOperationModeList GetAvailableApsLinearOperationModes()
		{
			throw new NotImplementedException();
		}

		public ComApsOperationModeList GetAvailableApsRingOperationModes()
		{
			throw new NotImplementedException();
		}

		public ComApsBridgeRequestList GetAvailableApsBridgeRequests()
		{
			throw new NotImplementedException();
		}

		public EApsLinearRequest ApsLinearRequest
		{
			get
			{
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

		public ComSynchStatusMessageList GetAvailableSynchStatusMessages()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Throws whatever ohByte is passed; overhead bytes are read through the wrapper's
		/// GetOhByte.
		/// </summary>
		public int GetOhByte(EMultiplexSectionOhByte ohByte)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Writing through the args throws as well, so writes go through the wrapper's SetOhByte,
		/// which forwards to the instrument object.
		/// </summary>
		public void SetOhByte(EMultiplexSectionOhByte ohByte, int ohByteValue)
		{
			throw new NotImplementedException();
		}

		public EApsLinearChannelId ApsChannel
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		public ComApsChannelList GetAvailableApsProtectedChannels()
		{
			throw new NotImplementedException();
		}

		public ComApsSwitchingModeList GetAvailableApsSwitchingModes()
		{
			throw new NotImplementedException();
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

		public void RestoreDefaultOhBytes()
		{
			throw new NotImplementedException();
		}

		public ComApsChannelList GetAvailableApsChannels()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Throws before using any argument, so no APS state is sent anywhere.
		/// </summary>
		public void SetLinearAps(EApsLinearRequest apsRequest, EApsLinearChannelId apsChannel, EApsLinearChannelId apsProtectedChannel, EApsLinearArchitecture apsArchitecture, EApsLinearOperationMode apsOperationMode)
		{
			throw new NotImplementedException();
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

		/// <summary>
		/// Both accessors throw, so even assigning SynchStatusMessage on the args raises
		/// NotImplementedException.
		/// </summary>
		public ESynchStatusMessage SynchStatusMessage
		{
			get
			{
				throw new NotImplementedException();
			}
			set
			{
				throw new NotImplementedException();
			}
		}

		public ComApsRequestList GetAvailableApsLinearRequests()
		{
			throw new NotImplementedException();
		}

		public ComApsRequestList GetAvailableApsRingRequests()
		{
			throw new NotImplementedException();
		}

		public ESsBits SsBits
		{
			get
			{
				throw new NotImplementedException();
			}
			set
			{
				throw new NotImplementedException();
			}
		}

		public ComApsNodeIdList GetAvailableApsDestinationNodeIds()
		{
			throw new NotImplementedException();
		}

		public EApsLinearArchitecture ApsArchitecture
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		public void SetRingAps(EApsRingRequest apsRequest, EApsRingNodeId apsDestinationNodeId, EApsRingNodeId apsSourceNodeId, EApsRingBridgeRequest apsBridgeRequest, EApsRingOperationMode apsOperationMode)
		{
			throw new NotImplementedException();
		}

		public ComSsBitsList GetAvailableSsBits()
		{
			throw new NotImplementedException();
		}

		public ComApsNodeIdList GetAvailableApsSourceNodeIds()
		{
			throw new NotImplementedException();
		}

		#endregion
	}
}
