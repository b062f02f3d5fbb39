/*
 * Wraps an IE1ConfigurationTx interop object in a managed class: Framing reads and writes go
 * straight to it, and GetAvailableFramings wraps the interop list in a new FramingList on each
 * call. OnNotifyUpdate, called by the base class, builds an E1ConfigurationTxEventArgs and passes
 * it to OnBaseNotifyUpdate. The args class is serializable and implements IE1ConfigurationTx, so
 * handlers can reach it through that interface.
 */
#region Using Directives
using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Script.Recorder;
#endregion

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	// *** This code is auto-generated. Do not change the file! ***
	#region Classes
	#region E1ConfigurationTx
	/// <summary>
	/// Summary description for E1ConfigurationTx
	/// </summary>
	public class E1ConfigurationTx : BaseConfiguration, IE1ConfigurationTx
	{
		#region Variables
		private readonly IE1ConfigurationTx comObject;
		#endregion

		#region Construction
		/// <summary>
		/// Initilises the E1ConfigurationTx object.
		/// </summary>
		/// <param name="comObject">An IE1ConfigurationTx interface description.</param>
		internal E1ConfigurationTx(IE1ConfigurationTx comObject) : base(comObject)
		{
			// The readonly typed copy is set once here and used by every member below.
			this.comObject = comObject;
		}
		#endregion


		#region IE1ConfigurationTx
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			// Handlers receive a new instance each time, never one shared across notifications.
			E1ConfigurationTxEventArgs eventArg = new E1ConfigurationTxEventArgs();

			OnBaseNotifyUpdate(eventArg);
		}
		#endregion

		#region IE1Configuration
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EE1Framing Framing
		{
			get
			{
				// No local copy of Framing exists, so each read returns what the interop object
				// reports at that moment.
				return comObject.Framing;
			}
			set
			{
				comObject.Framing = value;
			}
		}
		#endregion

		#region Public methods
		[Recordable(false)]
		public ComFramingList GetAvailableFramings()
		{
			// Recordable(false) marks this query; the Framing setter above carries no such
			// attribute.
			return new FramingList(comObject.GetAvailableFramings());
		}
		#endregion

		#region Public Events
		#endregion
	}
	#endregion

	#region E1ConfigurationTxEventArgs
	/// <summary>
	/// Summary description for E1ConfigurationTxEventArgs
	/// </summary>
	[Serializable]
	public class E1ConfigurationTxEventArgs : BaseConfigurationEventArgs, IE1ConfigurationTx
	{
		#region Construction
		/// <summary>
		/// Constructor.
		/// </summary>
		public E1ConfigurationTxEventArgs()
		{
		}
		#endregion


		#region IE1ConfigurationTx
		#endregion

		#region IE1Configuration
		/// <summary>
		/// The Framing.
		/// </summary>
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EE1Framing Framing
		{
			get
			{
				throw new NotImplementedException();
			}
			set
			{
				throw new NotImplementedException();
			}
		}
		#endregion

		#region Public methods
		[Recordable(false)]
		public ComFramingList GetAvailableFramings()
		{
			throw new NotImplementedException();
		}
		#endregion
	}
	#endregion
	#endregion
}
