namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	using System;

	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
	
	/// <summary>
	/// VcgInjectionRx is a class that wraps the COM class that exposes
	/// the methods and events of a VcgInjectionRx object in the vcg8100 library.
	/// </summary>
	public class VcgInjectionRx
		: BaseObject,
		IVcgInjectionRx
	{
		/// <summary>
		/// VcgInjectionRx wraps a COM object.
		/// </summary>
		internal VcgInjectionRx(IVcgInjectionRx comObject)
			: base(comObject)
		{
			// Remember COM object.
			this.comObject = comObject;
		}
		
		/// <summary>
		/// OnNotifyUpdate is the virtual function that will cause the OnUpdateVcgInjectionRx
		/// event to be fired.
		/// </summary>
		/// <param name="updatedObjectXml">
		/// This argument is the XML representation of this instance's current state.
		/// </param>	
		[Ralsanex.Protocol.Services.Script.Recorder.RecordableAttribute(false)]
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			// Create event arguments.
			VcgInjectionRxEventArgs updateEventArgs = new VcgInjectionRxEventArgs();

			// Call to base class OnBaseNotifyUpdate.
			base.OnBaseNotifyUpdate(updateEventArgs);
		}
		
		//
		// IVcgInjectionRx Interface Members
		//

		/// <summary>
		/// Implementation of the VcgInjectionRx::GetMembersWithInvalidExpectedSequenceIndicators method.
		/// </summary>
		[Ralsanex.Protocol.Services.Script.Recorder.RecordableAttribute(false)]
		public ComVcgMemberList GetMembersWithInvalidExpectedSequenceIndicators()
		{
			// The result is a snapshot copy taken at call time; the COM list is released inside
			// VcgMemberList.
			return (new VcgMemberList(comObject.GetMembersWithInvalidExpectedSequenceIndicators()));
		}
		
		/// <summary>
		/// Implementation of the VcgInjectionRx::ApplyNewExpectedSequenceIndicator method.
		/// </summary>
		public void ApplyNewExpectedSequenceIndicator()
		{
			// This applies on the instrument whatever expected sequence indicators were set on the
			// members beforehand, so member values should be set first.
			comObject.ApplyNewExpectedSequenceIndicator();
		}
		
		/// <summary>
		/// Implementation of the VcgInjectionRx::RenumberExpectedSequenceIndicator method.
		/// </summary>
		public void RenumberExpectedSequenceIndicator()
		{
			comObject.RenumberExpectedSequenceIndicator();
		}
		
		/// <summary>
		/// Implementation of the VcgInjectionRx::SynchronizeExpectedWithAcceptedSequenceIndicators method.
		/// </summary>
		public void SynchronizeExpectedWithAcceptedSequenceIndicators()
		{
			// Each of these calls is forwarded to the instrument as is; ordering between them is
			// whatever the COM object requires.
			comObject.SynchronizeExpectedWithAcceptedSequenceIndicators();
		}
		
		/// <summary>
		/// Implementation of the VcgInjectionRx.ManualDiffDelayReferenceMember property.
		/// </summary>
		public string ManualDiffDelayReferenceMember
		{
			get
			{
				return comObject.ManualDiffDelayReferenceMember;
			}

			set
			{
				// The value is passed to the instrument unchecked, so an unknown member name is
				// handled, or rejected, by the COM object.
				comObject.ManualDiffDelayReferenceMember = value;
			}
		}

		/// <summary>
		/// Implementation of the VcgInjectionRx.LoaThreshold property.
		/// </summary>
		public int LoaThreshold
		{
			get
			{
				return comObject.LoaThreshold;
			}

			set
			{
				// The range is not checked here; the instrument decides what it accepts.
				comObject.LoaThreshold = value;
			}
		}

		/// <summary>
		/// Implementation of the VcgInjectionRx.AutomaticDiffDelayReferenceMemberStatus property.
		/// </summary>
		public bool AutomaticDiffDelayReferenceMemberStatus
		{
			get
			{
				return comObject.AutomaticDiffDelayReferenceMemberStatus;
			}

			set
			{
				comObject.AutomaticDiffDelayReferenceMemberStatus = value;
			}
		}

		/// <summary>
		/// The typed reference is kept alongside the base class copy so the receive injection
		/// interface is reachable without a cast.
		/// </summary>
		private readonly IVcgInjectionRx comObject;
	} // end of class VcgInjectionRx


	#region Event Specializations
	// ==========================================================
	#region Event Specializations
	// ==========================================================
	/*
	Specialized Event Arguments valid for specialized callback event handlers.
	Event callback delegate shims for proper marshaling.

	 */

	/// <summary>
	/// Event arguments for VcgInjectionRx update events.
	/// </summary>
	[Serializable]
	public class VcgInjectionRxEventArgs : BaseObjectEventArgs
	{
	#region Constructor definitions.
	// ==========================================================
	#region Constructor definitions.
	// ==========================================================

	/// <summary>
	/// Constructs a VcgInjectionRxEventArgs instance.
	/// </summary>
	public VcgInjectionRxEventArgs()
	{
	}

	#endregion Constructor definitions.
	#endregion Constructor definitions.

	} // end of class VcgInjectionRxEventArgs


	/// <summary>
	/// The VcgInjectionRxNotifyUpdateEventHandlerShim class delegates update events from
	/// a remote application domain to the interface handle owning application domain,
	/// thus allowing the users to link to events in a dynamic application domain from
	/// within a static application domain.
	/// </summary>
	public sealed class VcgInjectionRxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		#region Constructor definitions.
		// ==========================================================
		#region Constructor definitions.
		// ==========================================================
	
		/// <summary>
		/// Constructs a VcgInjectionRxNotifyUpdateEventHandlerShim from a target event.
		/// </summary>
		private VcgInjectionRxNotifyUpdateEventHandlerShim(VcgInjectionRxNotifyUpdateEventHandler target)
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
		public void OnNotifyUpdate(object sender, VcgInjectionRxEventArgs e)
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
		/// Creates a VcgInjectionRxNotifyUpdateEventHandler from a VcgInjectionRxNotifyUpdateEventHandler 
		/// assuming that it is returned by a call into a remote app-domain.
		/// </summary>
		public static VcgInjectionRxNotifyUpdateEventHandler CreateEventHandler(VcgInjectionRxNotifyUpdateEventHandler target)
		{
			// Allocate a local event proxy.
			VcgInjectionRxNotifyUpdateEventHandlerShim proxy = 
				new VcgInjectionRxNotifyUpdateEventHandlerShim(target);

			// The delegate points at the shim. A target that needs marshaling is invoked
			// asynchronously, so the caller does not wait for the handler.
			return new VcgInjectionRxNotifyUpdateEventHandler(proxy.OnNotifyUpdate);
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
		private VcgInjectionRxNotifyUpdateEventHandler notifyUpdate;

		#endregion Variable definitions.
		#endregion Variable definitions.
	}
	

	#endregion Event Specializations
	#endregion Event Specializations
}
