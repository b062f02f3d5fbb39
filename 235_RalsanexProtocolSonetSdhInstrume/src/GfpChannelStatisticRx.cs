/*
 * Wraps the GFP channel receive statistics COM object and turns each error, alarm and counter
 * query into a managed wrapper object; the file also defines the matching event args and handler
 * shim. The wrapper keeps the interface reference in its own field for queries and also passes it
 * to BaseObject. When its OnNotifyUpdate override runs, it builds an empty event args and hands it
 * to OnBaseNotifyUpdate. The shim lets subscribers whose target is a synchronizing object, such as
 * a control, receive that update on their own thread.
 */
using System;
using System.ComponentModel;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Script.Recorder;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[Recordable (false)]
	public class GfpChannelStatisticRx : BaseObject, IGfpChannelStatisticRx
	{
		readonly IGfpChannelStatisticRx comObject;
		
		internal GfpChannelStatisticRx (IGfpChannelStatisticRx comObject) : base (comObject)
		{
			this.comObject = comObject;
		}
		
		protected override void OnNotifyUpdate (string updatedObjectXml)
		{
			GfpChannelStatisticRxEventArgs e = new GfpChannelStatisticRxEventArgs ();
			
			OnBaseNotifyUpdate (e);
		}
		
		#region IGfpChannelStatisticRx Member

		public ComError GetError (EGfpChannelErrorTypeRx errorType)
		{
			// Each call makes a new Error around the object the COM side returns, so two calls
			// with the same error type give two distinct wrappers.
			return new Error (comObject.GetError (errorType));
		}

		public ComAlarm GetAlarm (EGfpChannelAlarmTypeRx alarmType)
		{
			return new Alarm (comObject.GetAlarm (alarmType));
		}

		public ICounter GetCounter (EGfpChannelCounterTypeRx counterType)
		{
			return new Counter (comObject.GetCounter (counterType));
		}

		#endregion						
	}
	
	[Serializable]
	public class GfpChannelStatisticRxEventArgs : BaseObjectEventArgs, IGfpChannelStatisticRx
	{
		public GfpChannelStatisticRxEventArgs() : base()
		{
		}
		
		#region IGfpChannelStatisticRx Member

		public ComError GetError (EGfpChannelErrorTypeRx errorType)
		{
			throw new NotImplementedException();
		}

		public ComAlarm GetAlarm (EGfpChannelAlarmTypeRx alarmType)
		{
			throw new NotImplementedException();
		}

		public ICounter GetCounter (EGfpChannelCounterTypeRx counterType)
		{
			throw new NotImplementedException();
		}

		#endregion
		
	}

	public sealed class GfpChannelStatisticRxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		private GfpChannelStatisticRxNotifyUpdateEventHandler notifyUpdate;
		
		private GfpChannelStatisticRxNotifyUpdateEventHandlerShim (GfpChannelStatisticRxNotifyUpdateEventHandler target)
		{
			notifyUpdate += target;
		}
		
		/// <summary>
		/// BeginInvoke queues the call and returns at once, so the handler runs later and any
		/// exception it throws does not reach this caller.
		/// </summary>
		public void OnNotifyUpdate (object sender, GfpChannelStatisticRxEventArgs e)
		{
			ISynchronizeInvoke synchronizer = notifyUpdate.Target as ISynchronizeInvoke;
			if (synchronizer != null && synchronizer.InvokeRequired)
				synchronizer.BeginInvoke (notifyUpdate, new object[] { sender, e });
			else
				notifyUpdate (sender, e);
		}
		
		public static GfpChannelStatisticRxNotifyUpdateEventHandler CreateEventHandler (GfpChannelStatisticRxNotifyUpdateEventHandler target)
		{
			GfpChannelStatisticRxNotifyUpdateEventHandlerShim shim = new GfpChannelStatisticRxNotifyUpdateEventHandlerShim (target);
			return new GfpChannelStatisticRxNotifyUpdateEventHandler (shim.OnNotifyUpdate);
		}
	}
}
