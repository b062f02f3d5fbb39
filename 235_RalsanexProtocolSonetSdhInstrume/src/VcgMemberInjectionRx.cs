namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	using System;

	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
	
	/// <summary>
	/// VcgMemberInjectionRx is a class that wraps the COM class that exposes
	/// the methods and events of a VcgMemberInjectionRx object in the vcg8100 library.
	/// </summary>
	public class VcgMemberInjectionRx
		: BaseObject,
		IVcgMemberInjectionRx
	{
		/// <summary>
		/// VcgMemberInjectionRx wraps a COM object.
		/// </summary>
		internal VcgMemberInjectionRx(IVcgMemberInjectionRx comObject)
			: base(comObject)
		{
			// Remember COM object.
			this.comObject = comObject;
		}
		
		/// <summary>
		/// OnNotifyUpdate is the virtual function that will cause the OnUpdateVcgMemberInjectionRx
		/// event to be fired.
		/// </summary>
		/// <param name="updatedObjectXml">
		/// This argument is the XML representation of this instance's current state.
		/// </param>	
		[Ralsanex.Protocol.Services.Script.Recorder.RecordableAttribute(false)]
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			// Create event arguments.
			VcgMemberInjectionRxEventArgs updateEventArgs = new VcgMemberInjectionRxEventArgs();

			// Call to base class OnBaseNotifyUpdate.
			base.OnBaseNotifyUpdate(updateEventArgs);
		}
		
		/// <summary>
		/// Implementation of the VcgMemberInjectionRx.ExpectedSequenceIndicator property.
		/// </summary>
		public int ExpectedSequenceIndicator
		{
			get
			{
				// Every property here is a direct pass-through, so each read or write is a COM
				// call to the instrument.
				return comObject.ExpectedSequenceIndicator;
			}

			set
			{
				// The value is not validated here; ExpectedSequenceIndicatorValidity reports what
				// the instrument made of it.
				comObject.ExpectedSequenceIndicator = value;
			}
		}

		/// <summary>
		/// Implementation of the VcgMemberInjectionRx.ExpectedSequenceIndicatorValidity property.
		/// </summary>
		public bool ExpectedSequenceIndicatorValidity
		{
			get
			{
				return comObject.ExpectedSequenceIndicatorValidity;
			}
		}

		/// <summary>
		/// Implementation of the VcgMemberInjectionRx.MemberName property.
		/// </summary>
		public string MemberName
		{
			get
			{
				return comObject.MemberName;
			}
		}

		/// <summary>
		/// The typed reference is kept alongside the base class copy so the receive member
		/// interface is reachable without a cast.
		/// </summary>
		private readonly IVcgMemberInjectionRx comObject;
	} // end of class VcgMemberInjectionRx


	#region Event Specializations
	// ==========================================================
	#region Event Specializations
	// ==========================================================
	/*
	Specialized Event Arguments valid for specialized callback event handlers.
	Event callback delegate shims for proper marshaling.

	 */

	/// <summary>
	/// Event arguments for VcgMemberInjectionRx update events.
	/// </summary>
	[Serializable]
	public class VcgMemberInjectionRxEventArgs : BaseObjectEventArgs
	{
	#region Constructor definitions.
	// ==========================================================
	#region Constructor definitions.
	// ==========================================================

	/// <summary>
	/// Constructs a VcgMemberInjectionRxEventArgs instance.
	/// </summary>
	public VcgMemberInjectionRxEventArgs()
	{
	}

	#endregion Constructor definitions.
	#endregion Constructor definitions.

	} // end of class VcgMemberInjectionRxEventArgs


	/// <summary>
	/// The VcgMemberInjectionRxNotifyUpdateEventHandlerShim class delegates update events from
	/// a remote application domain to the interface handle owning application domain,
	/// thus allowing the users to link to events in a dynamic application domain from
	/// within a static application domain.
	/// </summary>
	public sealed class VcgMemberInjectionRxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		#region Constructor definitions.
		// ==========================================================
		#region Constructor definitions.
		// ==========================================================
	
		/// <summary>
		/// Constructs a VcgMemberInjectionRxNotifyUpdateEventHandlerShim from a target event.
		/// </summary>
		private VcgMemberInjectionRxNotifyUpdateEventHandlerShim(VcgMemberInjectionRxNotifyUpdateEventHandler target)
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
		public void OnNotifyUpdate(object sender, VcgMemberInjectionRxEventArgs e)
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
		/// Creates a VcgMemberInjectionRxNotifyUpdateEventHandler from a VcgMemberInjectionRxNotifyUpdateEventHandler 
		/// assuming that it is returned by a call into a remote app-domain.
		/// </summary>
		public static VcgMemberInjectionRxNotifyUpdateEventHandler CreateEventHandler(VcgMemberInjectionRxNotifyUpdateEventHandler target)
		{
			// Allocate a local event proxy.
			VcgMemberInjectionRxNotifyUpdateEventHandlerShim proxy = 
				new VcgMemberInjectionRxNotifyUpdateEventHandlerShim(target);

			// The delegate points at the shim. A target that needs marshaling is invoked
			// asynchronously, so the caller does not wait for the handler.
			return new VcgMemberInjectionRxNotifyUpdateEventHandler(proxy.OnNotifyUpdate);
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
		private VcgMemberInjectionRxNotifyUpdateEventHandler notifyUpdate;

		#endregion Variable definitions.
		#endregion Variable definitions.
	}
	

	#endregion Event Specializations
	#endregion Event Specializations
}
