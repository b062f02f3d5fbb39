/*
 * Wraps an IE1ConfigurationRx interop object: Framing reads and writes and GetAvailableFramings go
 * straight to it, with the framing list wrapped in a new FramingList. The base class calls
 * OnNotifyUpdate, which builds an E1ConfigurationRxEventArgs and forwards it to
 * OnBaseNotifyUpdate. The args class is serializable and implements IE1ConfigurationRx, so
 * handlers can use it through that interface.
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
	#region E1ConfigurationRx
	/// <summary>
	/// Summary description for E1ConfigurationRx
	/// </summary>
	public class E1ConfigurationRx : BaseConfiguration, IE1ConfigurationRx
	{
		#region Variables
		private readonly IE1ConfigurationRx comObject;
		#endregion

		#region Construction
		/// <summary>
		/// Initilises the E1ConfigurationRx object.
		/// </summary>
		/// <param name="comObject">An IE1ConfigurationRx interface description.</param>
		internal E1ConfigurationRx(IE1ConfigurationRx comObject) : base(comObject)
		{
			// The base receives the same object; this typed copy is what every member here calls.
			this.comObject = comObject;
		}
		#endregion


		#region IE1ConfigurationRx
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			// A fresh args object per notification, so nothing carries over between notifications.
			E1ConfigurationRxEventArgs eventArg = new E1ConfigurationRxEventArgs();

			OnBaseNotifyUpdate(eventArg);
		}
		#endregion

		#region IE1Configuration
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EE1Framing Framing
		{
			get
			{
				return comObject.Framing;
			}
			set
			{
				// Passed straight through; the wrapper neither checks nor caches the value, so
				// each read goes back to the interop object.
				comObject.Framing = value;
			}
		}
		#endregion

		#region Public methods
		[Recordable(false)]
		public ComFramingList GetAvailableFramings()
		{
			return new FramingList(comObject.GetAvailableFramings());
		}
		#endregion

		#region Public Events
		#endregion
	}
	#endregion

	#region E1ConfigurationRxEventArgs
	/// <summary>
	/// Summary description for E1ConfigurationRxEventArgs
	/// </summary>
	[Serializable]
	public class E1ConfigurationRxEventArgs : BaseConfigurationEventArgs, IE1ConfigurationRx
	{
		#region Construction
		/// <summary>
		/// Constructor.
		/// </summary>
		public E1ConfigurationRxEventArgs()
		{
		}
		#endregion


		#region IE1ConfigurationRx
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
		public ComFramingList GetAvailableFramings()
		{
			throw new NotImplementedException();
		}
		#endregion
	}
	#endregion
	#endregion
}
