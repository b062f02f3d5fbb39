namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	using System;

	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	
	/// <summary>
	/// VcgMemberStatisticRx is a class that wraps the COM class that exposes
	/// the methods and events of a VcgMemberStatisticRx object in the vcg8100 library.
	/// </summary>
	[Ralsanex.Protocol.Services.Script.Recorder.RecordableAttribute(false)]
	public class VcgMemberStatisticRx
		: BaseObject,
		IVcgMemberStatisticRx
	{
		/// <summary>
		/// VcgMemberStatisticRx wraps a COM object.
		/// </summary>
		internal VcgMemberStatisticRx(IVcgMemberStatisticRx comObject)
			: base(comObject)
		{
			// Remember COM object.
			this.comObject = comObject;
		}
		
		/// <summary>
		/// OnNotifyUpdate is the virtual function that will cause the OnUpdateVcgMemberStatisticRx
		/// event to be fired.
		/// </summary>
		/// <param name="updatedObjectXml">
		/// This argument is the XML representation of this instance's current state.
		/// </param>	
		[Ralsanex.Protocol.Services.Script.Recorder.RecordableAttribute(false)]
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			// Create event arguments.
			VcgMemberStatisticRxEventArgs updateEventArgs = new VcgMemberStatisticRxEventArgs();

			// Call to base class OnBaseNotifyUpdate.
			base.OnBaseNotifyUpdate(updateEventArgs);
		}
		
		//
		// IVcgMemberStatisticRx Interface Members
		//

		/// <summary>
		/// Implementation of the VcgMemberStatisticRx::GetAlarm method.
		/// </summary>
		[Ralsanex.Protocol.Services.Script.Recorder.RecordableAttribute(false)]
		public ComAlarm GetAlarm(EVcgMemberAlarmType alarmType)
		{
			// Each call wraps a fresh Alarm around the COM alarm for that type; values are read
			// when the call is made.
			return (new Alarm(comObject.GetAlarm(alarmType)));
		}
		
		/// <summary>
		/// Implementation of the VcgMemberStatisticRx.AcceptedSequenceIndicator property.
		/// </summary>
		public int AcceptedSequenceIndicator
		{
			get
			{
				// Both statistics are read only and come live from the instrument on every access.
				return comObject.AcceptedSequenceIndicator;
			}
		}

		/// <summary>
		/// Implementation of the VcgMemberStatisticRx.DifferentialDelay property.
		/// </summary>
		public int DifferentialDelay
		{
			get
			{
				return comObject.DifferentialDelay;
			}
		}

		/// <summary>
		/// The typed reference is kept alongside the base class copy so the statistic interface is
		/// reachable without a cast.
		/// </summary>
		private readonly IVcgMemberStatisticRx comObject;
	} // end of class VcgMemberStatisticRx


	#region Event Specializations
	// ==========================================================
	#region Event Specializations
	// ==========================================================
	/*
	Specialized Event Arguments valid for specialized callback event handlers.
	Event callback delegate shims for proper marshaling.

	 */

	/// <summary>
	/// Event arguments for VcgMemberStatisticRx update events.
	/// </summary>
	[Serializable]
	public class VcgMemberStatisticRxEventArgs : BaseObjectEventArgs
	{
	#region Constructor definitions.
	// ==========================================================
	#region Constructor definitions.
	// ==========================================================

	/// <summary>
	/// Constructs a VcgMemberStatisticRxEventArgs instance.
	/// </summary>
	public VcgMemberStatisticRxEventArgs()
	{
	}

	#endregion Constructor definitions.
	#endregion Constructor definitions.

	} // end of class VcgMemberStatisticRxEventArgs


	/// <summary>
	/// The VcgMemberStatisticRxNotifyUpdateEventHandlerShim class delegates update events from
	/// a remote application domain to the interface handle owning application domain,
	/// thus allowing the users to link to events in a dynamic application domain from
	/// within a static application domain.
	/// </summary>
	public sealed class VcgMemberStatisticRxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		#region Constructor definitions.
		// ==========================================================
		#region Constructor definitions.
		// ==========================================================
	
		/// <summary>
		/// Constructs a VcgMemberStatisticRxNotifyUpdateEventHandlerShim from a target event.
		/// </summary>
		private VcgMemberStatisticRxNotifyUpdateEventHandlerShim(VcgMemberStatisticRxNotifyUpdateEventHandler target)
		{
			// Establish the shim's target.
			notifyUpdate += target;
		}
		#endregion Constructor definitions.
		#endregion Constructor definitions.

		#region Method definitions.
		// ==========================================================
		#region Method definitions.
		// ==========================================================
		
		/// <summary>
		/// Generates a handle reference callback.
		/// </summary>
		public void OnNotifyUpdate(object sender, VcgMemberStatisticRxEventArgs e)
		{
			// Marshal this event.
			if(  notifyUpdate.Target is System.ComponentModel.ISynchronizeInvoke
				&& ((System.ComponentModel.ISynchronizeInvoke)(notifyUpdate.Target)).InvokeRequired )
			{
				// Asynchronous invocation.
				((System.ComponentModel.ISynchronizeInvoke)(notifyUpdate.Target)).BeginInvoke(notifyUpdate, new object[] { sender, e });
			}
			else
			{
				// Synchronous invocation.
				notifyUpdate(sender, e);
			}
		}
	
		/// <summary>
		/// Creates a VcgMemberStatisticRxNotifyUpdateEventHandler from a VcgMemberStatisticRxNotifyUpdateEventHandler 
		/// assuming that it is returned by a call into a remote app-domain.
		/// </summary>
		public static VcgMemberStatisticRxNotifyUpdateEventHandler CreateEventHandler(VcgMemberStatisticRxNotifyUpdateEventHandler target)
		{
			// Allocate a local event proxy.
			VcgMemberStatisticRxNotifyUpdateEventHandlerShim proxy = 
				new VcgMemberStatisticRxNotifyUpdateEventHandlerShim(target);

			// The delegate points at the shim, and the shim is a MarshalByRefObject, so calls from
			// another application domain reach it by reference. A target that needs marshaling is
			// invoked asynchronously, so the caller does not wait for the handler.
			return new VcgMemberStatisticRxNotifyUpdateEventHandler(proxy.OnNotifyUpdate);
		}
		#endregion Method definitions.
		#endregion Method definitions.
	
		#region Variable definitions.
		// ==========================================================
		#region Variable definitions.
		// ==========================================================

		/// <summary>
		/// The remote event accessor.
		/// </summary>
		private VcgMemberStatisticRxNotifyUpdateEventHandler notifyUpdate;

		#endregion Variable definitions.
		#endregion Variable definitions.
	}
	

	#endregion Event Specializations
	#endregion Event Specializations
}
