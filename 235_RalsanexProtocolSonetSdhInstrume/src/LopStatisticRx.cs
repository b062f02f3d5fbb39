/*
 * Gives read-only access to received Lop statistics: LopStatisticRx forwards each query to the
 * wrapped ILopStatisticRx, wraps error and alarm results in new Error and Alarm objects, and
 * returns trace and label values unchanged. None of its properties has a setter, and the class as
 * a whole carries Recordable(false). Updates are raised with LopStatisticRxEventArgs, whose
 * members all throw NotSupportedException, and the shim delivers them on the subscriber's thread
 * when that thread requires invoking.
 */
using System;
using System.ComponentModel;

using Ralsanex.Protocol.Services.Script.Recorder;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using System.Security.Permissions;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[ Recordable(false) ]
	public class LopStatisticRx
	:
		BaseObject, ILopStatisticRx
	{

		/// <summary>
		/// Assigned once in the constructor; all queries read through it.
		/// </summary>
		private readonly ILopStatisticRx comObject;

		internal
		LopStatisticRx(ILopStatisticRx comObject)
		:
			base(comObject)
				// (IBaseObject)
		{
			this.comObject = comObject;
		}


		[ Recordable(false) ]
		protected override void
		OnNotifyUpdate(
			String				updatedObjectXml)
		{
			LopStatisticRxEventArgs e =
				new LopStatisticRxEventArgs();

			OnBaseNotifyUpdate(e);
		}


		/// <summary>
		/// Each call builds a new Error wrapper around what the instrument returns for errorType,
		/// so two calls give separate objects.
		/// </summary>
		[ Recordable(false) ]
		public
		ComError
		GetError(
			ELopErrorType	errorType)
		{
			return	new	Error(
				comObject.GetError(
					errorType));
		}


		[ Recordable(false) ]
		public
		ComAlarm
		GetAlarm(
			ELopAlarmType	alarmType)
		{
			return	new	Alarm(
				comObject.GetAlarm(
					alarmType));
		}


		/// <summary>
		/// The properties here have only getters: received trace and label data is reported through
		/// this class, never written.
		/// </summary>
		public
		ETraceFormat
		TraceFormat
		{
			get	{
				return	comObject.TraceFormat;
			}
		}


		public
		String
		Trace
		{
			get	{
				return	comObject.Trace;
			}
		}


		public
		Boolean
		TraceValidityStatus
		{
			get	{
				return	comObject.TraceValidityStatus;
			}
		}


		public
		EVtSignalLabelSdh
		PathSignalLabel
		{
			get	{
				return	comObject.PathSignalLabel;
			}
		}
	}


	[Serializable]
	public class
	LopStatisticRxEventArgs
	:
		BaseObjectEventArgs,
			ILopStatisticRx
	{

		public
		LopStatisticRxEventArgs()
		{
		}


		public
		ComError
		GetError(
			ELopErrorType	errorType)
		{
			throw new NotSupportedException();
		}


		public
		ComAlarm
		GetAlarm(
			ELopAlarmType	alarmType)
		{
			throw new NotSupportedException();
		}


		public
		ETraceFormat
		TraceFormat
		{
			get	{
				throw new NotSupportedException();
			}
		}


		public
		String
		Trace
		{
			get	{
				throw new NotSupportedException();
			}
		}


		public
		Boolean
		TraceValidityStatus
		{
			get	{
				throw new NotSupportedException();
			}
		}


		public
		EVtSignalLabelSdh
		PathSignalLabel
		{
			get	{
				throw new NotSupportedException();
			}
		}
	}


	#region LopStatisticRxNotifyUpdate shim
	public delegate void LopStatisticRxNotifyUpdateEventHandler(object sender, LopStatisticRxEventArgs e);

	/// <summary>
	/// Wraps a subscriber's handler so LopStatisticRx updates can run on its thread; it is built
	/// only through CreateEventHandler and needs a non-null target.
	/// </summary>
	public sealed class LopStatisticRxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		private LopStatisticRxNotifyUpdateEventHandler notifyUpdate;

		private LopStatisticRxNotifyUpdateEventHandlerShim(LopStatisticRxNotifyUpdateEventHandler target)
			: base()
		{
			notifyUpdate += target;
		}

		public void OnNotifyUpdate(object sender, LopStatisticRxEventArgs e)
		{
			// When the handler's target is not an ISynchronizeInvoke, or no invoke is required,
			// the call runs synchronously; otherwise BeginInvoke queues it and returns at once.
			ISynchronizeInvoke syncInvoke = notifyUpdate.Target as ISynchronizeInvoke;

			if ((syncInvoke != null) && (syncInvoke.InvokeRequired))
			{
				syncInvoke.BeginInvoke(notifyUpdate, new object[] { sender, e });
			}
			else
			{
				notifyUpdate(sender, e);
			}
		}

		public static LopStatisticRxNotifyUpdateEventHandler CreateEventHandler(LopStatisticRxNotifyUpdateEventHandler target)
		{
			LopStatisticRxNotifyUpdateEventHandlerShim shim =
				new LopStatisticRxNotifyUpdateEventHandlerShim(target);

			return new LopStatisticRxNotifyUpdateEventHandler(shim.OnNotifyUpdate);
		}
	}
	#endregion
}
