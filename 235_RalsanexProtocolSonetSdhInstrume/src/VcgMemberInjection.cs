namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	using System;

	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
	
	/// <summary>
	/// VcgMemberInjection is a class that wraps the COM class that exposes
	/// the methods and events of a VcgMemberInjection object in the vcg8100 library.
	/// </summary>
	public class VcgMemberInjection
		: BaseObject,
		IVcgMemberInjection
	{
		/// <summary>
		/// VcgMemberInjection wraps a COM object.
		/// </summary>
		internal VcgMemberInjection(IVcgMemberInjection comObject)
			: base(comObject)
		{
			// Remember COM object.
			this.comObject = comObject;
		}
		
		/// <summary>
		/// OnNotifyUpdate is the virtual function that will cause the OnUpdateVcgMemberInjection
		/// event to be fired.
		/// </summary>
		/// <param name="updatedObjectXml">
		/// This argument is the XML representation of this instance's current state.
		/// </param>	
		[Ralsanex.Protocol.Services.Script.Recorder.RecordableAttribute(false)]
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			// Create event arguments.
			VcgMemberInjectionEventArgs updateEventArgs = new VcgMemberInjectionEventArgs();

			// Call to base class OnBaseNotifyUpdate.
			base.OnBaseNotifyUpdate(updateEventArgs);
		}
		
		/// <summary>
		/// Implementation of the VcgMemberInjection.AlarmGenerationStatus property.
		/// </summary>
		public bool AlarmGenerationStatus
		{
			get
			{
				// Every property here is a direct pass-through, so each read or write is a COM
				// call to the instrument.
				return comObject.AlarmGenerationStatus;
			}

			set
			{
				comObject.AlarmGenerationStatus = value;
			}
		}

		/// <summary>
		/// Implementation of the VcgMemberInjection.SequenceIndicator property.
		/// </summary>
		public int SequenceIndicator
		{
			get
			{
				return comObject.SequenceIndicator;
			}

			set
			{
				// The value is not validated here; SequenceIndicatorValidity reports what the
				// instrument made of it.
				comObject.SequenceIndicator = value;
			}
		}

		/// <summary>
		/// Implementation of the VcgMemberInjection.SequenceIndicatorValidity property.
		/// </summary>
		public bool SequenceIndicatorValidity
		{
			get
			{
				return comObject.SequenceIndicatorValidity;
			}
		}
		
		//
		// IVcgMemberInjection Interface Members
		//

		/// <summary>
		/// Implementation of the VcgMemberInjection::GetAvailableAlarmTypes method.
		/// </summary>
		[Ralsanex.Protocol.Services.Script.Recorder.RecordableAttribute(false)]
		public ComAlarmTypeList GetAvailableAlarmTypes()
		{
			// The result is a managed snapshot of the alarm types available when the call is made.
			return (new AlarmTypeList(comObject.GetAvailableAlarmTypes()));
		}
		
		/// <summary>
		/// Implementation of the VcgMemberInjection.AlarmType property.
		/// </summary>
		public EVcgMemberAlarmType AlarmType
		{
			get
			{
				return comObject.AlarmType;
			}

			set
			{
				// The value is passed to the instrument unchecked; GetAvailableAlarmTypes lists
				// what it accepts.
				comObject.AlarmType = value;
			}
		}

		/// <summary>
		/// Implementation of the VcgMemberInjection.MemberName property.
		/// </summary>
		public string MemberName
		{
			get
			{
				return comObject.MemberName;
			}
		}

		/// <summary>
		/// The typed reference is kept alongside the base class copy so the member injection
		/// interface is reachable without a cast.
		/// </summary>
		private readonly IVcgMemberInjection comObject;
	} // end of class VcgMemberInjection


	#region Event Specializations
	// ==========================================================
	#region Event Specializations
	// ==========================================================
	/*
	Specialized Event Arguments valid for specialized callback event handlers.
	Event callback delegate shims for proper marshaling.

	 */

	/// <summary>
	/// Event arguments for VcgMemberInjection update events.
	/// </summary>
	[Serializable]
	public class VcgMemberInjectionEventArgs : BaseObjectEventArgs
	{
	#region Constructor definitions.
	// ==========================================================
	#region Constructor definitions.
	// ==========================================================

	/// <summary>
	/// Constructs a VcgMemberInjectionEventArgs instance.
	/// </summary>
	public VcgMemberInjectionEventArgs()
	{
	}

	#endregion Constructor definitions.
	#endregion Constructor definitions.

	} // end of class VcgMemberInjectionEventArgs


	/// <summary>
	/// The VcgMemberInjectionNotifyUpdateEventHandlerShim class delegates update events from
	/// a remote application domain to the interface handle owning application domain,
	/// thus allowing the users to link to events in a dynamic application domain from
	/// within a static application domain.
	/// </summary>
	public sealed class VcgMemberInjectionNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		#region Constructor definitions.
		// ==========================================================
		#region Constructor definitions.
		// ==========================================================
	
		/// <summary>
		/// Constructs a VcgMemberInjectionNotifyUpdateEventHandlerShim from a target event.
		/// </summary>
		private VcgMemberInjectionNotifyUpdateEventHandlerShim(VcgMemberInjectionNotifyUpdateEventHandler target)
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
		public void OnNotifyUpdate(object sender, VcgMemberInjectionEventArgs e)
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
		/// Creates a VcgMemberInjectionNotifyUpdateEventHandler from a VcgMemberInjectionNotifyUpdateEventHandler 
		/// assuming that it is returned by a call into a remote app-domain.
		/// </summary>
		public static VcgMemberInjectionNotifyUpdateEventHandler CreateEventHandler(VcgMemberInjectionNotifyUpdateEventHandler target)
		{
			// Allocate a local event proxy.
			VcgMemberInjectionNotifyUpdateEventHandlerShim proxy = 
				new VcgMemberInjectionNotifyUpdateEventHandlerShim(target);

			// The delegate points at the shim. A target that needs marshaling is invoked
			// asynchronously, so the caller does not wait for the handler.
			return new VcgMemberInjectionNotifyUpdateEventHandler(proxy.OnNotifyUpdate);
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
		private VcgMemberInjectionNotifyUpdateEventHandler notifyUpdate;

		#endregion Variable definitions.
		#endregion Variable definitions.
	}
	

	#endregion Event Specializations
	#endregion Event Specializations
}
