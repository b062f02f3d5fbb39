/*
 * Wraps the GFP receive configuration COM object and exposes its extension mode and CDF UPI
 * settings, along with the lists of values each setting may take. Property accessors read and
 * write straight through to the COM object, so every get returns the COM object's value at that
 * moment. The lists of available values are rebuilt as managed objects on each call. As with the
 * other GFP wrappers, an update notification produces an empty GfpConfigurationRxEventArgs that
 * goes to OnBaseNotifyUpdate, and the shim sends it to handlers on their synchronizing thread.
 */
using System;
using System.ComponentModel;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	public class GfpConfigurationRx : BaseConfiguration, IGfpConfigurationRx
	{
		readonly IGfpConfigurationRx comObject;
		
		internal GfpConfigurationRx (IGfpConfigurationRx comObject) : base (comObject)
		{
			this.comObject = comObject;
		}
		
		protected override void OnNotifyUpdate (string updatedObjectXml)
		{
			GfpConfigurationRxEventArgs e = new GfpConfigurationRxEventArgs ();
			
			OnBaseNotifyUpdate (e);
		}
		
		#region IGfpConfigurationRx Member

		public ComGfpExiList GetAvailableExtensionModes ()
		{
			// GfpExiList copies the COM list into a zero-based managed list and then releases the
			// COM list, so the result is a snapshot that does not follow later changes.
			return new GfpExiList (comObject.GetAvailableExtensionModes ());
		}

		public ComGfpCdfUpiList GetAvailableCdfUpis ()
		{
			return new GfpCdfUpiList (comObject.GetAvailableCdfUpis ());
		}

		public EGfpExi ExtensionMode
		{
			get { return comObject.ExtensionMode; }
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
	public class GfpConfigurationRxEventArgs : BaseConfigurationEventArgs, IGfpConfigurationRx
	{
		public GfpConfigurationRxEventArgs() : base()
		{
		}
		
		#region IGfpConfigurationRx Member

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

	public sealed class GfpConfigurationRxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		private GfpConfigurationRxNotifyUpdateEventHandler notifyUpdate;
		
		private GfpConfigurationRxNotifyUpdateEventHandlerShim (GfpConfigurationRxNotifyUpdateEventHandler target)
		{
			notifyUpdate += target;
		}
		
		public void OnNotifyUpdate (object sender, GfpConfigurationRxEventArgs e)
		{
			// If the handler's target is an ISynchronizeInvoke that reports InvokeRequired, the
			// call is posted to its thread with sender and e packed into an array; otherwise it
			// runs synchronously on the calling thread.
			ISynchronizeInvoke synchronizer = notifyUpdate.Target as ISynchronizeInvoke;
			if (synchronizer != null && synchronizer.InvokeRequired)
				synchronizer.BeginInvoke (notifyUpdate, new object[] { sender, e });
			else
				notifyUpdate (sender, e);
		}
		
		public static GfpConfigurationRxNotifyUpdateEventHandler CreateEventHandler (GfpConfigurationRxNotifyUpdateEventHandler target)
		{
			GfpConfigurationRxNotifyUpdateEventHandlerShim shim = new GfpConfigurationRxNotifyUpdateEventHandlerShim (target);
			return new GfpConfigurationRxNotifyUpdateEventHandler (shim.OnNotifyUpdate);
		}
	}
}
