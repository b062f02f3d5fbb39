/*
 * Wraps the transmit configuration of the GFP-F adapter COM object, whose only setting is the
 * internal packet size. The wrapper reads and writes InternalPacketSize straight through to the
 * COM object, with no range check on this side. An update notification creates an empty
 * GfpFAdapterConfigurationTxEventArgs and hands it to OnBaseNotifyUpdate; the shim passes it to
 * subscribers and marshals onto their thread when that is required.
 */
using System;
using System.ComponentModel;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	public class GfpFAdapterConfigurationTx : BaseConfiguration, IGfpFAdapterConfigurationTx
	{
		readonly IGfpFAdapterConfigurationTx comObject;
		
		internal GfpFAdapterConfigurationTx (IGfpFAdapterConfigurationTx comObject) : base (comObject)
		{
			this.comObject = comObject;
		}
		
		protected override void OnNotifyUpdate (string updatedObjectXml)
		{
			GfpFAdapterConfigurationTxEventArgs e = new GfpFAdapterConfigurationTxEventArgs ();
			
			OnBaseNotifyUpdate (e);
		}
		
		#region IGfpFAdapterConfigurationTx Member

		public int InternalPacketSize
		{
			get { return comObject.InternalPacketSize; }
			// Any int is passed on as is; zero or negative sizes are left to the COM object to
			// accept or reject.
			set { comObject.InternalPacketSize = value; }
		}

		#endregion					
	}
	
	[Serializable]
	public class GfpFAdapterConfigurationTxEventArgs : BaseConfigurationEventArgs, IGfpFAdapterConfigurationTx
	{
		public GfpFAdapterConfigurationTxEventArgs() : base()
		{
		}
		
		#region IGfpFAdapterConfigurationTx Member

		public int InternalPacketSize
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

	public sealed class GfpFAdapterConfigurationTxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		private GfpFAdapterConfigurationTxNotifyUpdateEventHandler notifyUpdate;
		
		private GfpFAdapterConfigurationTxNotifyUpdateEventHandlerShim (GfpFAdapterConfigurationTxNotifyUpdateEventHandler target)
		{
			notifyUpdate += target;
		}
		
		public void OnNotifyUpdate (object sender, GfpFAdapterConfigurationTxEventArgs e)
		{
			// A handler whose target is not an ISynchronizeInvoke, or that is already on the right
			// thread, runs synchronously before OnNotifyUpdate returns.
			ISynchronizeInvoke synchronizer = notifyUpdate.Target as ISynchronizeInvoke;
			if (synchronizer != null && synchronizer.InvokeRequired)
				synchronizer.BeginInvoke (notifyUpdate, new object[] { sender, e });
			else
				notifyUpdate (sender, e);
		}
		
		public static GfpFAdapterConfigurationTxNotifyUpdateEventHandler CreateEventHandler (GfpFAdapterConfigurationTxNotifyUpdateEventHandler target)
		{
			GfpFAdapterConfigurationTxNotifyUpdateEventHandlerShim shim = new GfpFAdapterConfigurationTxNotifyUpdateEventHandlerShim (target);
			return new GfpFAdapterConfigurationTxNotifyUpdateEventHandler (shim.OnNotifyUpdate);
		}
	}
}
