namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	using System;

	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
	
	/// <summary>
	/// VcgConfigurationTx is a class that wraps the COM class that exposes
	/// the methods and events of a VcgConfigurationTx object in the vcg8100 library.
	/// </summary>
	public class VcgConfigurationTx
		: BaseConfiguration,
		IVcgConfigurationTx
	{
		/// <summary>
		/// VcgConfigurationTx wraps a COM object.
		/// </summary>
		internal VcgConfigurationTx(IVcgConfigurationTx comObject)
			: base(comObject)
		{
			// Remember COM object.
			this.comObject = comObject;
		}
		
		/// <summary>
		/// OnNotifyUpdate is the virtual function that will cause the OnUpdateVcgConfigurationTx
		/// event to be fired.
		/// </summary>
		/// <param name="updatedObjectXml">
		/// This argument is the XML representation of this instance's current state.
		/// </param>	
		[Ralsanex.Protocol.Services.Script.Recorder.RecordableAttribute(false)]
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			// Create event arguments.
			VcgConfigurationTxEventArgs updateEventArgs = new VcgConfigurationTxEventArgs();

			// Call to base class OnBaseNotifyUpdate.
			base.OnBaseNotifyUpdate(updateEventArgs);
		}
		
		/// <summary>
		/// Implementation of the VcgConfigurationTx.GroupTypeAndSize property.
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
		/// Implementation of the VcgConfigurationTx.GroupSize property.
		/// </summary>
		public int GroupSize
		{
			get
			{
				return comObject.GroupSize;
			}
		}

		/// <summary>
		/// Implementation of the VcgConfigurationTx.GroupType property.
		/// </summary>
		public EVcgMemberType GroupType
		{
			get
			{
				return comObject.GroupType;
			}
		}
		
		//
		// IVcgConfigurationTx Interface Members
		//

		/// <summary>
		/// Implementation of the VcgConfigurationTx::GetMembers method.
		/// </summary>
		[Ralsanex.Protocol.Services.Script.Recorder.RecordableAttribute(false)]
		public ComVcgMemberList GetMembers()
		{
			// The returned list is a managed copy; VcgMemberList releases the COM list it was
			// built from, so later instrument changes do not show up in it.
			return (new VcgMemberList(comObject.GetMembers()));
		}

		/// <summary>
		/// Implementation of the VcgConfigurationTx.LcasStatus property.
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
		/// transmit interface without a cast.
		/// </summary>
		private readonly IVcgConfigurationTx comObject;
	} // end of class VcgConfigurationTx


	#region Event Specializations
	// ==========================================================
	#region Event Specializations
	// ==========================================================
	/*
	Specialized Event Arguments valid for specialized callback event handlers.
	Event callback delegate shims for proper marshaling.

	 */

	/// <summary>
	/// Event arguments for VcgConfigurationTx update events.
	/// </summary>
	[Serializable]
	public class VcgConfigurationTxEventArgs : BaseConfigurationEventArgs
	{
	#region Constructor definitions.
	// ==========================================================
	#region Constructor definitions.
	// ==========================================================

	/// <summary>
	/// Constructs a VcgConfigurationTxEventArgs instance.
	/// </summary>
	public VcgConfigurationTxEventArgs()
	{
	}

	#endregion Constructor definitions.
	#endregion Constructor definitions.

	} // end of class VcgConfigurationTxEventArgs


	/// <summary>
	/// The VcgConfigurationTxNotifyUpdateEventHandlerShim class delegates update events from
	/// a remote application domain to the interface handle owning application domain,
	/// thus allowing the users to link to events in a dynamic application domain from
	/// within a static application domain.
	/// </summary>
	public sealed class VcgConfigurationTxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		#region Constructor definitions.
		// ==========================================================
		#region Constructor definitions.
		// ==========================================================
	
		/// <summary>
		/// Constructs a VcgConfigurationTxNotifyUpdateEventHandlerShim from a target event.
		/// </summary>
		private VcgConfigurationTxNotifyUpdateEventHandlerShim(VcgConfigurationTxNotifyUpdateEventHandler target)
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
		public void OnNotifyUpdate(object sender, VcgConfigurationTxEventArgs e)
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
		/// Creates a VcgConfigurationTxNotifyUpdateEventHandler from a VcgConfigurationTxNotifyUpdateEventHandler 
		/// assuming that it is returned by a call into a remote app-domain.
		/// </summary>
		public static VcgConfigurationTxNotifyUpdateEventHandler CreateEventHandler(VcgConfigurationTxNotifyUpdateEventHandler target)
		{
			// Allocate a local event proxy.
			VcgConfigurationTxNotifyUpdateEventHandlerShim proxy = 
				new VcgConfigurationTxNotifyUpdateEventHandlerShim(target);

			// The returned delegate is bound to the shim instance. Because the shim is a
			// MarshalByRefObject, calls from another application domain reach it through a proxy.
			// A target that implements ISynchronizeInvoke and needs marshaling is invoked
			// asynchronously, so the caller does not wait for the handler.
			return new VcgConfigurationTxNotifyUpdateEventHandler(proxy.OnNotifyUpdate);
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
		private VcgConfigurationTxNotifyUpdateEventHandler notifyUpdate;

		#endregion Variable definitions.
		#endregion Variable definitions.
	}
	

	#endregion Event Specializations
	#endregion Event Specializations
}
