/*
 * Exposes Vcg statistics by forwarding each property read and GetAlarm call to the wrapped
 * IVcgStatisticRx, with GetAlarm returning its result inside a new Alarm. On an update,
 * OnNotifyUpdate builds an empty VcgStatisticRxEventArgs and hands it to OnBaseNotifyUpdate. As a
 * MarshalByRefObject, the shim is passed by reference across application-domain boundaries and
 * runs handlers on their target's thread when needed.
 */
using System;

using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[Recordable(false)]
	public class VcgStatisticRx : BaseObject, IVcgStatisticRx
	{
		private readonly IVcgStatisticRx comObject;

		internal VcgStatisticRx(IVcgStatisticRx comObject) : base(comObject)
		{
			this.comObject = comObject;
		}
		
		[Recordable(false)]
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			// The args carry no statistics: every interface member on them throws
			// NotSupportedException, so handlers can rely only on what BaseObjectEventArgs
			// supplies.
			VcgStatisticRxEventArgs e = new VcgStatisticRxEventArgs();

			OnBaseNotifyUpdate(e);
		}
		
		public string DiffDelayReferenceMember
		{
			get
			{
				return comObject.DiffDelayReferenceMember;
			}
		}
		
		[Recordable(false)]
		public ComAlarm GetAlarm(EVcgAlarmType alarmType)
		{
			return new Alarm(comObject.GetAlarm(alarmType));
		}
		
		public int MaximumDifferentialDelay
		{
			get
			{
				return comObject.MaximumDifferentialDelay;
			}
		}
		
		public string SlowestDifferentialDelayMember
		{
			get
			{
				return comObject.SlowestDifferentialDelayMember;
			}
		}
		
		public string FastestDifferentialDelayMember
		{
			get
			{
				return comObject.FastestDifferentialDelayMember;
			}
		}
	}

	[Serializable]
	public class VcgStatisticRxEventArgs : BaseObjectEventArgs, IVcgStatisticRx
	{
		public VcgStatisticRxEventArgs() : base()
		{
		}
		
		public string DiffDelayReferenceMember
		{
			get
			{
				throw new System.NotSupportedException();
			}
		}

		public ComAlarm GetAlarm(EVcgAlarmType alarmType)
		{
			throw new System.NotSupportedException();
		}
		
		public int MaximumDifferentialDelay
		{
			get
			{
				throw new System.NotSupportedException();
			}
		}

		public string SlowestDifferentialDelayMember
		{
			get
			{
				throw new System.NotSupportedException();
			}
		}

		public string FastestDifferentialDelayMember
		{
			get
			{
				throw new System.NotSupportedException();
			}
		}
	}

	public sealed class VcgStatisticRxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		private VcgStatisticRxNotifyUpdateEventHandler notifyUpdate;

		private VcgStatisticRxNotifyUpdateEventHandlerShim(VcgStatisticRxNotifyUpdateEventHandler target)
		{
			this.notifyUpdate += target;
		}
		
		public void OnNotifyUpdate(object sender, VcgStatisticRxEventArgs e)
		{
			System.ComponentModel.ISynchronizeInvoke syncInvoke = this.notifyUpdate.Target as System.ComponentModel.ISynchronizeInvoke;
			// When the target is an ISynchronizeInvoke on another thread, BeginInvoke posts the
			// call and returns at once; otherwise the handler runs synchronously on the caller's
			// thread, and any exception it throws reaches the caller.
			if (syncInvoke != null && syncInvoke.InvokeRequired)
				syncInvoke.BeginInvoke(this.notifyUpdate, new object[] { sender, e });
			else
				this.notifyUpdate.Invoke(sender, e);
		}
		
		public static VcgStatisticRxNotifyUpdateEventHandler CreateEventHandler(VcgStatisticRxNotifyUpdateEventHandler target)
		{
			// The constructor is private, so this factory is the only way to build a shim; the
			// returned delegate holds the shim, keeping it alive while subscribed.
			VcgStatisticRxNotifyUpdateEventHandlerShim shim = new VcgStatisticRxNotifyUpdateEventHandlerShim(target);
			return new VcgStatisticRxNotifyUpdateEventHandler(shim.OnNotifyUpdate);
		}
	}
}
