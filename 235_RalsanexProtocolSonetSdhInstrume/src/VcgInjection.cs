namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	using System;

	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
	
	/// <summary>
	/// VcgInjection is a class that wraps the COM class that exposes
	/// the methods and events of a VcgInjection object in the vcg8100 library.
	/// </summary>
	public class VcgInjection
		: BaseObject,
		IVcgInjection
	{
		/// <summary>
		/// VcgInjection wraps a COM object.
		/// </summary>
		internal VcgInjection(IVcgInjection comObject)
			: base(comObject)
		{
			// Remember COM object.
			this.comObject = comObject;
		}
		
		/// <summary>
		/// OnNotifyUpdate is the virtual function that will cause the OnUpdateVcgInjection
		/// event to be fired.
		/// </summary>
		/// <param name="updatedObjectXml">
		/// This argument is the XML representation of this instance's current state.
		/// </param>	
		[Ralsanex.Protocol.Services.Script.Recorder.RecordableAttribute(false)]
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			// Create event arguments.
			VcgInjectionEventArgs updateEventArgs = new VcgInjectionEventArgs();

			// Call to base class OnBaseNotifyUpdate.
			base.OnBaseNotifyUpdate(updateEventArgs);
		}
		
		//
		// IVcgInjection Interface Members
		//

		/// <summary>
		/// Implementation of the VcgInjection::RenumberSequenceIndicator method.
		/// </summary>
		public void RenumberSequenceIndicator()
		{
			// This acts on the instrument immediately; there is no local bookkeeping to keep in
			// step.
			comObject.RenumberSequenceIndicator();
		}
		
		/// <summary>
		/// Implementation of the VcgInjection::ApplyNewSequenceIndicator method.
		/// </summary>
		public void ApplyNewSequenceIndicator()
		{
			// This applies on the instrument whatever sequence indicators were set on the members
			// beforehand, so member values should be set before this call.
			comObject.ApplyNewSequenceIndicator();
		}
		
		/// <summary>
		/// Implementation of the VcgInjection::GetMembersWithInvalidSequenceIndicators method.
		/// </summary>
		[Ralsanex.Protocol.Services.Script.Recorder.RecordableAttribute(false)]
		public ComVcgMemberList GetMembersWithInvalidSequenceIndicators()
		{
			// The result is a snapshot copy taken at call time; the COM list is released inside
			// VcgMemberList.
			return (new VcgMemberList(comObject.GetMembersWithInvalidSequenceIndicators()));
		}
		
		/// <summary>
		/// The typed reference is kept alongside the base class copy so the injection interface is
		/// reachable without a cast.
		/// </summary>
		private readonly IVcgInjection comObject;
	} // end of class VcgInjection


	#region Event Specializations
	// ==========================================================
	#region Event Specializations
	// ==========================================================
	/*
	Specialized Event Arguments valid for specialized callback event handlers.
	Event callback delegate shims for proper marshaling.

	 */

	/// <summary>
	/// Event arguments for VcgInjection update events.
	/// </summary>
	[Serializable]
	public class VcgInjectionEventArgs : BaseObjectEventArgs
	{
	#region Constructor definitions.
	// ==========================================================
	#region Constructor definitions.
	// ==========================================================

	/// <summary>
	/// Constructs a VcgInjectionEventArgs instance.
	/// </summary>
	public VcgInjectionEventArgs()
	{
	}

	#endregion Constructor definitions.
	#endregion Constructor definitions.

	} // end of class VcgInjectionEventArgs


	/// <summary>
	/// The VcgInjectionNotifyUpdateEventHandlerShim class delegates update events from
	/// a remote application domain to the interface handle owning application domain,
	/// thus allowing the users to link to events in a dynamic application domain from
	/// within a static application domain.
	/// </summary>
	public sealed class VcgInjectionNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		#region Constructor definitions.
		// ==========================================================
		#region Constructor definitions.
		// ==========================================================
	
		/// <summary>
		/// Constructs a VcgInjectionNotifyUpdateEventHandlerShim from a target event.
		/// </summary>
		private VcgInjectionNotifyUpdateEventHandlerShim(VcgInjectionNotifyUpdateEventHandler target)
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
		public void OnNotifyUpdate(object sender, VcgInjectionEventArgs e)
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
		/// Creates a VcgInjectionNotifyUpdateEventHandler from a VcgInjectionNotifyUpdateEventHandler 
		/// assuming that it is returned by a call into a remote app-domain.
		/// </summary>
		public static VcgInjectionNotifyUpdateEventHandler CreateEventHandler(VcgInjectionNotifyUpdateEventHandler target)
		{
			// Allocate a local event proxy.
			VcgInjectionNotifyUpdateEventHandlerShim proxy = 
				new VcgInjectionNotifyUpdateEventHandlerShim(target);

			// The delegate points at the shim, not at the original target. A target that
			// implements ISynchronizeInvoke and needs marshaling is invoked asynchronously, so the
			// caller does not wait for it and any exception stays on the other thread.
			return new VcgInjectionNotifyUpdateEventHandler(proxy.OnNotifyUpdate);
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
		private VcgInjectionNotifyUpdateEventHandler notifyUpdate;

		#endregion Variable definitions.
		#endregion Variable definitions.
	}
	

	#endregion Event Specializations
	#endregion Event Specializations
}
