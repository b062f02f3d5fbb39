/*
 * Hands out a protocol instrument and a capability catalog through the base class's generic
 * acquire and release calls. It turns the base class's notifications that an instrument was added
 * or is being removed into the public InstrumentAdded and RemovingInstrument events.
 */
namespace Ralsanex.Protocol.Ethernet.Framework
{
	using System;
	using Ralsanex.Protocol.Design.Instrument;
	using Ralsanex.Protocol.Application.Core;
	using Ralsanex.Protocol.Capability.FrameworkTypes;

	/// <summary>
	/// 	Implementation of the <see cref="ICompatibilityAppDirectorResourcesCtrl"/> interface.
	/// </summary>
	public sealed class CompatibilityAppDirectorResources : BaseApplicationCoreDirectorResources, ICompatibilityAppDirectorResourcesCtrl
	{

		#region Constructor

		/// <summary>
		/// 	Constructor used for creating a new instance of the <see cref="CompatibilityAppDirectorResources"/> class.
		/// </summary>
		public CompatibilityAppDirectorResources()
		{
			// Registering in the constructor means the events can fire for an instrument added at
			// any point after construction.
			this.RegisterForResourcesAddedNotification<ProtocolInstrument>( this.OnInstrumentAdded, this.OnRemovingInstrument );
		}

		#endregion

		#region ICompatibilityAppDirectorResourcesCtrl

		/// <see cref="ICompatibilityAppDirectorResourcesCtrl.AcquireInstrument"/>
		public ProtocolInstrument AcquireInstrument()
		{
			return this.AcquireResource<ProtocolInstrument>();
		}

		/// <see cref="ICompatibilityAppDirectorResourcesCtrl.ReleaseInstrument"/>
		public void ReleaseInstrument()
		{
			this.ReleaseResource<ProtocolInstrument>();
		}

		/// <see cref="ICompatibilityAppDirectorResources.InstrumentAdded"/>
		public event EventHandler InstrumentAdded;

		/// <see cref="ICompatibilityAppDirectorResources.RemovingInstrument"/>
		public event EventHandler RemovingInstrument;


		/// <summary>
		/// The catalog is looked up by its interface type through the same generic calls that the
		/// instrument uses.
		/// </summary>
		public ICapabilityCatalog AcquireCapabilityCatalog()
		{
			return base.AcquireResource<ICapabilityCatalog>();
		}

		public void ReleaseCapabilityCatalog()
		{
			base.ReleaseResource<ICapabilityCatalog>();
		}

		#endregion

		#region Implementation

		private void OnInstrumentAdded()
		{
			// The null check skips raising when nothing is subscribed; the event is raised with
			// this as sender and EventArgs.Empty.
			if ( this.InstrumentAdded != null )
			{
				this.InstrumentAdded( this, EventArgs.Empty );
			}
		}

		private void OnRemovingInstrument()
		{
			if ( this.RemovingInstrument != null )
			{
				this.RemovingInstrument( this, EventArgs.Empty );
			}
		}

		#endregion
	}
}
