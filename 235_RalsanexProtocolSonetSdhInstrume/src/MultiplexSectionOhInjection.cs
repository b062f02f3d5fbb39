/*
 * Managed wrapper over the instrument's multiplex-section overhead injection object. Each property
 * and method forwards straight to the IMultiplexSectionOhInjection held in comObject, and each
 * GetAvailable query wraps the returned COM list in a managed list class. The same reference goes
 * to BaseObject, whose update hook is overridden here to raise a
 * MultiplexSectionOhInjectionEventArgs. APS settings are read back through get-only properties and
 * written in groups of five through SetLinearAps or SetRingAps.
 */
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Script.Recorder;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	public class MultiplexSectionOhInjection :  BaseObject, IMultiplexSectionOhInjection
	{
		/// <summary>
		/// Typed handle on the same object given to the base constructor; every member below
		/// forwards to it, and it is fixed once the constructor runs.
		/// </summary>
		private readonly IMultiplexSectionOhInjection comObject;

		/// <summary>
		/// Internal, so only code in this assembly can wrap an existing instrument object.
		/// </summary>
		internal MultiplexSectionOhInjection(IMultiplexSectionOhInjection comObject) : base(comObject)
		{
			this.comObject = comObject;
		}

		[Recordable(false)]
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			// The args are built empty and their members throw NotImplementedException, so a
			// handler reads current values through this wrapper instead.
			MultiplexSectionOhInjectionEventArgs e = new MultiplexSectionOhInjectionEventArgs();
			OnBaseNotifyUpdate(e);
		}

		#region IMultiplexSectionOhInjection implementation

		public EApsSwitchingMode ApsSwitchingMode
		{
			get
			{
				return comObject.ApsSwitchingMode;
			}
		}

		[Recordable(false)]
		public ComApsArchitectureList GetAvailableApsArchitectures()
		{
			// A new ApsArchitectureList is built on each call, so two calls return distinct
			// wrapper objects even when the instrument's list is unchanged.
			return new ApsArchitectureList(this.comObject.GetAvailableApsArchitectures());
		}

		[Recordable(false)]
		public ComApsOperationModeList GetAvailableApsLinearOperationModes()
		{
			return new ApsOperationModeList(this.comObject.GetAvailableApsLinearOperationModes());
		}

		[Recordable(false)]
		public ComApsOperationModeList GetAvailableApsRingOperationModes()
		{
			return new ApsOperationModeList(this.comObject.GetAvailableApsRingOperationModes());
		}

		[Recordable(false)]
		public ComApsBridgeRequestList GetAvailableApsBridgeRequests()
		{
			return new ApsBridgeRequestList(this.comObject.GetAvailableApsBridgeRequests());
		}

		/// <summary>
		/// ApsLinearRequest, ApsChannel, ApsProtectedChannel, ApsArchitecture and
		/// ApsLinearOperationMode have no setters here; SetLinearAps changes them together.
		/// </summary>
		public EApsLinearRequest ApsLinearRequest
		{
			get
			{
				return comObject.ApsLinearRequest;
			}
		}

		/// <summary>
		/// ApsRingRequest, ApsDestinationNodeId, ApsSourceNodeId, ApsBridgeRequest and
		/// ApsRingOperationMode change only through SetRingAps in this class.
		/// </summary>
		public EApsRingRequest ApsRingRequest
		{
			get
			{
				return comObject.ApsRingRequest;
			}
		}

		public EApsRingNodeId ApsDestinationNodeId
		{
			get
			{
				return comObject.ApsDestinationNodeId;
			}
		}

		[Recordable(false)]
		public ComSynchStatusMessageList GetAvailableSynchStatusMessages()
		{
			return new SynchStatusMessageList(this.comObject.GetAvailableSynchStatusMessages());
		}

		[Recordable(false)]
		public int GetOhByte(EMultiplexSectionOhByte ohByte)
		{
			return comObject.GetOhByte(ohByte);
		}

		/// <summary>
		/// ohByteValue gets no range check on this side and goes to the instrument object as given.
		/// Unlike GetOhByte, this method has no Recordable(false) mark.
		/// </summary>
		public void SetOhByte(EMultiplexSectionOhByte ohByte, int ohByteValue)
		{
			comObject.SetOhByte(ohByte, ohByteValue);
		}

		public EApsLinearChannelId ApsChannel
		{
			get
			{
				return comObject.ApsChannel;
			}
		}

		[Recordable(false)]
		public ComApsChannelList GetAvailableApsProtectedChannels()
		{
			return new ApsChannelList(this.comObject.GetAvailableApsProtectedChannels());
		}

		[Recordable(false)]
		public ComApsSwitchingModeList GetAvailableApsSwitchingModes()
		{
			return new ApsSwitchingModeList(this.comObject.GetAvailableApsSwitchingModes());
		}

		public EApsLinearOperationMode ApsLinearOperationMode
		{
			get
			{
				return comObject.ApsLinearOperationMode;
			}
		}

		public EApsRingOperationMode ApsRingOperationMode
		{
			get
			{
				return comObject.ApsRingOperationMode;
			}
		}

		public EApsRingBridgeRequest ApsBridgeRequest
		{
			get
			{
				return comObject.ApsBridgeRequest;
			}
		}

		public void RestoreDefaultOhBytes()
		{
			comObject.RestoreDefaultOhBytes();
		}

		[Recordable(false)]
		public ComApsChannelList GetAvailableApsChannels()
		{
			return new ApsChannelList(this.comObject.GetAvailableApsChannels());
		}

		/// <summary>
		/// All five linear settings go in one call, so changing one value means supplying the other
		/// four too, for example read back from the matching properties first.
		/// </summary>
		public void SetLinearAps(EApsLinearRequest apsRequest, EApsLinearChannelId apsChannel, EApsLinearChannelId apsProtectedChannel, EApsLinearArchitecture apsArchitecture, EApsLinearOperationMode apsOperationMode)
		{
			comObject.SetLinearAps(apsRequest, apsChannel, apsProtectedChannel, apsArchitecture, apsOperationMode);
		}

		public EApsRingNodeId ApsSourceNodeId
		{
			get
			{
				return comObject.ApsSourceNodeId;
			}
		}

		public EApsLinearChannelId ApsProtectedChannel
		{
			get
			{
				return comObject.ApsProtectedChannel;
			}
		}

		/// <summary>
		/// One of two properties here with a setter, SsBits being the other; both write straight
		/// through to the instrument object.
		/// </summary>
		public ESynchStatusMessage SynchStatusMessage
		{
			get
			{
				return comObject.SynchStatusMessage;
			}
			set
			{
				comObject.SynchStatusMessage = value;
			}
		}

		[Recordable(false)]
		public ComApsRequestList GetAvailableApsLinearRequests()
		{
			return new ApsRequestList(this.comObject.GetAvailableApsLinearRequests());
		}

		[Recordable(false)]
		public ComApsRequestList GetAvailableApsRingRequests()
		{
			return new ApsRequestList(this.comObject.GetAvailableApsRingRequests());
		}

		public ESsBits SsBits
		{
			get
			{
				return comObject.SsBits;
			}
			set
			{
				comObject.SsBits = value;
			}
		}

		[Recordable(false)]
		public ComApsNodeIdList GetAvailableApsDestinationNodeIds()
		{
			return new ApsNodeIdList(this.comObject.GetAvailableApsDestinationNodeIds());
		}

		public EApsLinearArchitecture ApsArchitecture
		{
			get
			{
				return comObject.ApsArchitecture;
			}
		}

		public void SetRingAps(EApsRingRequest apsRequest, EApsRingNodeId apsDestinationNodeId, EApsRingNodeId apsSourceNodeId, EApsRingBridgeRequest apsBridgeRequest, EApsRingOperationMode apsOperationMode)
		{
			comObject.SetRingAps(apsRequest, apsDestinationNodeId, apsSourceNodeId, apsBridgeRequest, apsOperationMode);
		}

		[Recordable(false)]
		public ComSsBitsList GetAvailableSsBits()
		{
			return new SsBitsList(this.comObject.GetAvailableSsBits());
		}

		[Recordable(false)]
		public ComApsNodeIdList GetAvailableApsSourceNodeIds()
		{
			return new ApsNodeIdList(this.comObject.GetAvailableApsSourceNodeIds());
		}

		#endregion
	}
}
