/*
 * Gives managed access to an IDs3ConfigurationTx interop object: Framing reads and writes pass
 * directly through, and GetAvailableFramings wraps the interop list in a new FramingList on each
 * call. OnNotifyUpdate, called by the base class, creates a Ds3ConfigurationTxEventArgs and passes
 * it to OnBaseNotifyUpdate. The args class is serializable and implements IDs3ConfigurationTx, so
 * handlers can treat it through that interface.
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
	#region Ds3ConfigurationTx
	/// <summary>
	/// Summary description for Ds3ConfigurationTx
	/// </summary>
	public class Ds3ConfigurationTx : BaseConfiguration, IDs3ConfigurationTx
	{
		#region Variables
		private readonly IDs3ConfigurationTx comObject;
		#endregion

		#region Construction
		/// <summary>
		/// Initilises the Ds3ConfigurationTx object.
		/// </summary>
		/// <param name="comObject">An IDs3ConfigurationTx interface description.</param>
		internal Ds3ConfigurationTx(IDs3ConfigurationTx comObject) : base(comObject)
		{
			// Kept alongside the base class's copy so members reach the IDs3ConfigurationTx
			// interface directly, without casting.
			this.comObject = comObject;
		}
		#endregion


		#region IDs3ConfigurationTx
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			// A new instance per notification, so no state carries over from one notification to
			// the next.
			Ds3ConfigurationTxEventArgs eventArg = new Ds3ConfigurationTxEventArgs();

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
				comObject.Framing = value;
			}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Each call builds a new FramingList around the interop result, so no list is cached in
		/// this wrapper.
		/// </summary>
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

	#region Ds3ConfigurationTxEventArgs
	/// <summary>
	/// Summary description for Ds3ConfigurationTxEventArgs
	/// </summary>
	[Serializable]
	public class Ds3ConfigurationTxEventArgs : BaseConfigurationEventArgs, IDs3ConfigurationTx
	{
		#region Construction
		/// <summary>
		/// Constructor.
		/// </summary>
		public Ds3ConfigurationTxEventArgs()
		{
		}
		#endregion


		#region IDs3ConfigurationTx
		#endregion

		#region IDs3Configuration
		/// <summary>
		/// The Framing.
		/// </summary>
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EDs3Framing Framing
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
