namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	using System;

	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
	
	/// <summary>
	/// VcgConfigurationRx is a class that wraps the COM class that exposes
	/// the methods and events of a VcgConfigurationRx object in the vcg8100 library.
	/// </summary>
	public class VcgConfigurationRx
		: BaseConfiguration,
		IVcgConfigurationRx
	{
		/// <summary>
		/// VcgConfigurationRx wraps a COM object.
		/// </summary>
		internal VcgConfigurationRx(IVcgConfigurationRx comObject)
			: base(comObject)
		{
			// Remember COM object.
			this.comObject = comObject;
		}
		
		/// <summary>
		/// OnNotifyUpdate is the virtual function that will cause the OnUpdateVcgConfigurationRx
		/// event to be fired.
		/// </summary>
		/// <param name="updatedObjectXml">
		/// This argument is the XML representation of this instance's current state.
		/// </param>	
		[Ralsanex.Protocol.Services.Script.Recorder.RecordableAttribute(false)]
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			// Create event arguments.
			VcgConfigurationRxEventArgs updateEventArgs = new VcgConfigurationRxEventArgs();

			// Call to base class OnBaseNotifyUpdate.
			base.OnBaseNotifyUpdate(updateEventArgs);
		}
		
		/// <summary>
		/// Implementation of the VcgConfigurationRx.GroupTypeAndSize property.
		/// </summary>
		public string GroupTypeAndSize
		{
			get
			{
				// Every property here is a direct pass-through, so each read or write is a COM
				// call to the instrument.
				return comObject.GroupTypeAndSize;
			}
		}

		/// <summary>
		/// Implementation of the VcgConfigurationRx.GroupSize property.
		/// </summary>
		public int GroupSize
		{
			get
			{
				return comObject.GroupSize;
			}
		}

		/// <summary>
		/// Implementation of the VcgConfigurationRx.GroupType property.
		/// </summary>
		public EVcgMemberType GroupType
		{
			get
			{
				return comObject.GroupType;
			}
		}
		
		//
		// IVcgConfigurationRx Interface Members
		//

		/// <summary>
		/// Implementation of the VcgConfigurationRx::GetMembers method.
		/// </summary>
		[Ralsanex.Protocol.Services.Script.Recorder.RecordableAttribute(false)]
		public ComVcgMemberList GetMembers()
		{
			// The returned list is a managed copy; VcgMemberList releases the COM list it was
			// built from, so later instrument changes do not show up in it.
			return (new VcgMemberList(comObject.GetMembers()));
		}

		/// <summary>
		/// Implementation of the VcgConfigurationRx.LcasStatus property.
		/// </summary>
		public bool LcasStatus
		{
			get
			{
				return comObject.LcasStatus;
			}

			set
			{
				// Writes go straight to the instrument; no local state is cached, so a following
				// read reflects whatever the COM object reports.
				comObject.LcasStatus = value;
			}
		}

		/// <summary>
		/// The typed reference is kept alongside the base class copy so members can reach the
		/// receive interface without a cast.
		/// </summary>
		private readonly IVcgConfigurationRx comObject;
	} // end of class VcgConfigurationRx


	#region Event Specializations
	// ==========================================================
	#region Event Specializations
	// ==========================================================
	/*
	Specialized Event Arguments valid for specialized callback event handlers.
	Event callback delegate shims for proper marshaling.

	 */

	/// <summary>
	/// Event arguments for VcgConfigurationRx update events.
	/// </summary>
	[Serializable]
	public class VcgConfigurationRxEventArgs : BaseConfigurationEventArgs
	{
	#region Constructor definitions.
	// ==========================================================
	#region Constructor definitions.
	// ==========================================================

	/// <summary>
	/// Constructs a VcgConfigurationRxEventArgs instance.
	/// </summary>
	public VcgConfigurationRxEventArgs()
	{
	}

	#endregion Constructor definitions.
	#endregion Constructor definitions.

	} // end of class VcgConfigurationRxEventArgs


	/// <summary>
	/// The VcgConfigurationRxNotifyUpdateEventHandlerShim class delegates update events from
	/// a remote application domain to the interface handle owning application domain,
	/// thus allowing the users to link to events in a dynamic application domain from
	/// within a static application domain.
	/// </summary>
	public sealed class VcgConfigurationRxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		#region Constructor definitions.
		// ==========================================================
		#region Constructor definitions.
		// ==========================================================
	
		/// <summary>
		/// Constructs a VcgConfigurationRxNotifyUpdateEventHandlerShim from a target event.
		/// </summary>
		private VcgConfigurationRxNotifyUpdateEventHandlerShim(VcgConfigurationRxNotifyUpdateEventHandler target)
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
		public void OnNotifyUpdate(object sender, VcgConfigurationRxEventArgs e)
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
		/// Creates a VcgConfigurationRxNotifyUpdateEventHandler from a VcgConfigurationRxNotifyUpdateEventHandler 
		/// assuming that it is returned by a call into a remote app-domain.
		/// </summary>
		public static VcgConfigurationRxNotifyUpdateEventHandler CreateEventHandler(VcgConfigurationRxNotifyUpdateEventHandler target)
		{
			// Allocate a local event proxy.
			VcgConfigurationRxNotifyUpdateEventHandlerShim proxy = 
				new VcgConfigurationRxNotifyUpdateEventHandlerShim(target);

			// The returned delegate is bound to the shim instance. Because the shim is a
			// MarshalByRefObject, a handler invoked from another application domain calls back
			// through a proxy rather than a copy. The handler then runs on the target's UI thread
			// via BeginInvoke when the target requires it.
			return new VcgConfigurationRxNotifyUpdateEventHandler(proxy.OnNotifyUpdate);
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
		private VcgConfigurationRxNotifyUpdateEventHandler notifyUpdate;

		#endregion Variable definitions.
		#endregion Variable definitions.
	}
	

	#endregion Event Specializations
	#endregion Event Specializations
}
