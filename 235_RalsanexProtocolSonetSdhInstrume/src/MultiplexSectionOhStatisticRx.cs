/*
 * Read-only managed wrapper over the multiplex-section overhead statistics object. Every property
 * is get-only and, like GetOhByte, forwards to the IMultiplexSectionOhStatisticRx in comObject, so
 * no member changes instrument state. The same object goes to BaseObject, whose update hook is
 * overridden to raise a MultiplexSectionOhStatisticRxEventArgs.
 */
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Script.Recorder;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// The mark sits on the whole class here, while the injection wrappers put it on individual
	/// members.
	/// </summary>
	[Recordable(false)]
	public class MultiplexSectionOhStatisticRx :  BaseObject, IMultiplexSectionOhStatisticRx
	{
		private readonly IMultiplexSectionOhStatisticRx comObject;

		internal MultiplexSectionOhStatisticRx(IMultiplexSectionOhStatisticRx comObject) : base(comObject)
		{
			this.comObject = comObject;
		}

		[Recordable(false)]
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			// Args are built empty and their members throw, so handlers read fresh values through
			// this wrapper's properties.
			MultiplexSectionOhStatisticRxEventArgs e = new MultiplexSectionOhStatisticRxEventArgs();
			OnBaseNotifyUpdate(e);
		}

		#region IMultiplexSectionOhStatisticRx implementation

		public EApsLinearRequest ApsLinearRequest
		{
			get
			{
				return comObject.ApsLinearRequest;
			}
		}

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

		public EApsLinearChannelId ApsChannel
		{
			get
			{
				return comObject.ApsChannel;
			}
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
		/// Unlike in MultiplexSectionOhInjection, SynchStatusMessage and SsBits have no setter
		/// here.
		/// </summary>
		public ESynchStatusMessage SynchStatusMessage
		{
			get
			{
				return comObject.SynchStatusMessage;
			}
		}

		public ESsBits SsBits
		{
			get
			{
				return comObject.SsBits;
			}
		}

		public EApsLinearArchitecture ApsArchitecture
		{
			get
			{
				return comObject.ApsArchitecture;
			}
		}

		[Recordable(false)]
		public int GetOhByte(EMultiplexSectionOhByte ohByte)
		{
			return comObject.GetOhByte(ohByte);
		}

		#endregion
	}
}
