/*
 * Wraps the GFP transmit configuration COM object with the same members as the receive side:
 * extension mode, CDF UPI, and the lists of available modes and UPIs. Getters and setters pass
 * values to and from the COM object unchanged, with no caching or validation on this side, so any
 * checking is left to the COM object. Update notifications build an empty
 * GfpConfigurationTxEventArgs for OnBaseNotifyUpdate, and a MarshalByRefObject shim delivers them
 * to subscribers.
 */
using System;
using System.ComponentModel;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	public class GfpConfigurationTx : BaseConfiguration, IGfpConfigurationTx
	{
		readonly IGfpConfigurationTx comObject;
		
		internal GfpConfigurationTx (IGfpConfigurationTx comObject) : base (comObject)
		{
			this.comObject = comObject;
		}
		
		protected override void OnNotifyUpdate (string updatedObjectXml)
		{
			GfpConfigurationTxEventArgs e = new GfpConfigurationTxEventArgs ();
			
			OnBaseNotifyUpdate (e);
		}
		
		#region IGfpConfigurationTx Member

		public ComGfpExiList GetAvailableExtensionModes ()
		{
			return new GfpExiList (comObject.GetAvailableExtensionModes ());
		}

		public ComGfpCdfUpiList GetAvailableCdfUpis ()
		{
			// The CDF UPI list is wrapped by a new GfpCdfUpiList on every call rather than reused.
			return new GfpCdfUpiList (comObject.GetAvailableCdfUpis ());
		}

		public EGfpExi ExtensionMode
		{
			get { return comObject.ExtensionMode; }
			// The value is forwarded as is; choosing it from GetAvailableExtensionModes keeps it
			// within what the COM object reports as allowed.
			set { comObject.ExtensionMode = value; }
		}

		public EGfpCdfUpi CdfUpi
		{
			get { return comObject.CdfUpi; }
			set { comObject.CdfUpi = value; }
		}

		#endregion															
	}
	
	[Serializable]
	public class GfpConfigurationTxEventArgs : BaseConfigurationEventArgs, IGfpConfigurationTx
	{
		public GfpConfigurationTxEventArgs() : base()
		{
		}
		
		#region IGfpConfigurationTx Member

		public ComGfpExiList GetAvailableExtensionModes ()
		{
			throw new NotImplementedException();
		}

		public ComGfpCdfUpiList GetAvailableCdfUpis ()
		{
			throw new NotImplementedException();
		}

		public EGfpExi ExtensionMode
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

		public EGfpCdfUpi CdfUpi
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
	}

	public sealed class GfpConfigurationTxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		private GfpConfigurationTxNotifyUpdateEventHandler notifyUpdate;
		
		private GfpConfigurationTxNotifyUpdateEventHandlerShim (GfpConfigurationTxNotifyUpdateEventHandler target)
		{
			notifyUpdate += target;
		}
		
		public void OnNotifyUpdate (object sender, GfpConfigurationTxEventArgs e)
		{
			// Target belongs to the single delegate stored in the constructor; a static handler
			// has a null Target, so it is always called directly.
			ISynchronizeInvoke synchronizer = notifyUpdate.Target as ISynchronizeInvoke;
			if (synchronizer != null && synchronizer.InvokeRequired)
				synchronizer.BeginInvoke (notifyUpdate, new object[] { sender, e });
			else
				notifyUpdate (sender, e);
		}
		
		public static GfpConfigurationTxNotifyUpdateEventHandler CreateEventHandler (GfpConfigurationTxNotifyUpdateEventHandler target)
		{
			GfpConfigurationTxNotifyUpdateEventHandlerShim shim = new GfpConfigurationTxNotifyUpdateEventHandlerShim (target);
			return new GfpConfigurationTxNotifyUpdateEventHandler (shim.OnNotifyUpdate);
		}
	}
}
