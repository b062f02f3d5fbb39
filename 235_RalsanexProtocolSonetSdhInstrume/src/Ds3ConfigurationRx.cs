/*
 * Wraps an IDs3ConfigurationRx interop object in a managed class: Framing and GetAvailableFramings
 * forward straight to it, and the returned framing list is wrapped in a FramingList. When the base
 * class calls OnNotifyUpdate, a new Ds3ConfigurationRxEventArgs is built and handed to
 * OnBaseNotifyUpdate. The event args class is serializable, implements the same interface, and
 * keeps Framing in its own field instead of calling out.
 */
#region Using Directives
using System;

using Ralsanex.Kernos.Instrument.InstrumentDef.Interop;
using Ralsanex.Protocol.SonetSdh.Instrument8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Script.Recorder;
#endregion

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	// *** This code is auto-generated. Do not change the file! ***
	#region Classes
	#region Ds3ConfigurationRx
	/// <summary>
	/// Summary description for Ds3ConfigurationRx
	/// </summary>
	public class Ds3ConfigurationRx : BaseConfiguration, IDs3ConfigurationRx
	{
		#region Variables
		/// <summary>
		/// The same object also goes to the base constructor; keeping it here typed as
		/// IDs3ConfigurationRx lets members call its specific interface without a cast.
		/// </summary>
		private readonly IDs3ConfigurationRx comObject;
		#endregion

		#region Construction
		/// <summary>
		/// Initilises the Ds3ConfigurationRx object.
		/// </summary>
		/// <param name="comObject">An IDs3ConfigurationRx interface description.</param>
		internal Ds3ConfigurationRx(IDs3ConfigurationRx comObject) : base(comObject)
		{
			this.comObject = comObject;
		}
		#endregion


		#region IDs3ConfigurationRx
		/// <summary>
		/// Each notification gets a fresh args object, so handlers never see an instance shared
		/// with an earlier notification.
		/// </summary>
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			Ds3ConfigurationRxEventArgs eventArg = new Ds3ConfigurationRxEventArgs();

			OnBaseNotifyUpdate(eventArg);
		}
		#endregion

		#region IDs3Configuration
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EDs3Framing Framing
		{
			get
			{
				return comObject.Framing;
			}
			set
			{
				// The value goes straight to the interop object; this wrapper does no validation
				// and keeps no copy.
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

	#region Ds3ConfigurationRxEventArgs
	/// <summary>
	/// Summary description for Ds3ConfigurationRxEventArgs
	/// </summary>
	[Serializable]
	public class Ds3ConfigurationRxEventArgs : BaseConfigurationEventArgs, IDs3ConfigurationRx
	{
		#region Variables
		private Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EDs3Framing framing;
		#endregion

		#region Construction
		/// <summary>
		/// Constructor.
		/// </summary>
		public Ds3ConfigurationRxEventArgs()
		{
		}
		#endregion


		#region IDs3ConfigurationRx
		#endregion

		#region IDs3Configuration
		/// <summary>
		/// The Framing.
		/// </summary>
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EDs3Framing Framing
		{
			get
			{
				return this.framing;
			}
			set
			{
				this.framing = value;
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
