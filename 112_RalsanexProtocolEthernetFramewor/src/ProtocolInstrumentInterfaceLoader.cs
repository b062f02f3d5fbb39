namespace Ralsanex.Protocol.Ethernet.Framework
{
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Protocol.Design.Instrument;
	using Ralsanex.Protocol.Design.Presentation;

	/// <summary>
	/// 	Class used to facilitate the process of loading the interfaces of a native protocol instrument into a .net protocol instrument.
	/// </summary>
	public abstract class ProtocolInstrumentInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
	{

		#region Inherited Members

		/// <summary>
		/// 	Called by the base class to get the interfaces after the instrument has been save.
		/// </summary>
		protected abstract void OnGetInterfaces();

		/// <summary>
		/// 	Called by the base class to release the interfaces before the release of the instrument.
		/// </summary>
		protected abstract void OnReleaseInterfaces();

		#endregion

		#region Properties

		/// <summary>
		/// 	Gets the protocol instrument that was passed as parameter to <see cref="GetInterfaces"/>.
		/// </summary>
		protected ProtocolInstrument Instrument
		{
			get;
			private set;
		}

		#endregion

		#region IInterfaceLoader<ProtocolInstrument>

		/// <summary>
		/// 	Loads the unmanaged interface in the .net protocol instruments.
		/// </summary>
		/// <param name="instrument">
		/// 	The .Net wrapper for the unmanaged instrument.
		/// 	The parameter must not be null.
		/// </param>
		public void GetInterfaces( ProtocolInstrument instrument )
		{
			Guard.ThrowIfParamNull( instrument, "instrument" );

			// The instrument is stored before the hook runs so that OnGetInterfaces can read it
			// through the Instrument property.
			this.Instrument = instrument;
			this.OnGetInterfaces();
		}

		/// <summary>
		/// 	Releases the interfaces of the the .net protocol instrument.
		/// </summary>
		public void ReleaseInterfaces()
		{
			// Throws if GetInterfaces was never called or the interfaces were already released, so
			// release cannot run twice for one load.
			Guard.ThrowIfParamNull( this.Instrument, "Instrument" );
			this.OnReleaseInterfaces();
			// Cleared only after the hook returns, so OnReleaseInterfaces still sees the
			// instrument; if the hook throws, the instrument stays set.
			this.Instrument = null;
		}

		#endregion

	}
}
