/*
 * Exposes a Lop injection object from the interop layer to managed callers: LopInjection forwards
 * each getter, setter and query straight to the wrapped ILopInjection and wraps returned lists in
 * managed list types. When OnNotifyUpdate is called, the object raises its update through
 * OnBaseNotifyUpdate with a LopInjectionEventArgs. That type is serializable and implements the
 * same interface, but every member throws NotSupportedException. The shim lets a subscriber
 * receive the update on its own thread: CreateEventHandler wraps the subscriber's handler, and the
 * returned delegate either calls it directly or posts it through the target's ISynchronizeInvoke.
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
	public class LopInjection
	:
		BaseInjection, ILopInjection
	{

		/// <summary>
		/// The same object handed to the base constructor, kept here typed as ILopInjection so the
		/// Lop-specific members can reach it; it is assigned once and never replaced.
		/// </summary>
		private readonly ILopInjection comObject;

		internal
		LopInjection(ILopInjection comObject)
		:
			base(comObject)
				// (IBaseInjection)
		{
			this.comObject = comObject;
		}


		/// <summary>
		/// Builds a fresh LopInjectionEventArgs on each notification and passes it to
		/// OnBaseNotifyUpdate, so subscribers receive the Lop-specific argument type.
		/// </summary>
		[Recordable(false)]
		protected override void
		OnNotifyUpdate(
			String					updatedObjectXml)
		{
			LopInjectionEventArgs e =
				new LopInjectionEventArgs();

			OnBaseNotifyUpdate(e);
		}


		[Recordable(false)]
		public ELopErrorType
		GetErrorType(
			EErrorGenerationMode	errorInjectionMode)
		{
			return	comObject.GetErrorType(
				errorInjectionMode);
		}


		/// <summary>
		/// Unlike the getters and list queries in this class, SetErrorType, SetTrace and the
		/// property setters carry no Recordable(false) mark.
		/// </summary>
		public void
		SetErrorType(
			EErrorGenerationMode	errorInjectionMode,
			ELopErrorType			errorType)
		{
			comObject.SetErrorType(
				errorInjectionMode,
				errorType);
		}


		public
		ETraceFormat
		TraceFormat
		{
			get	{
				return	comObject.TraceFormat;
			}
			set	{
				comObject.TraceFormat	=	value;
			}
		}


		/// <summary>
		/// The new modifier hides a base member of the same name, so a call through a LopInjection
		/// reference reaches this one; each call wraps the instrument's list in a new
		/// TraceFormatList.
		/// </summary>
		[Recordable(false)]
		public new
		ComTraceFormatList
		GetAvailableTraceFormats()
		{
			return	new TraceFormatList(
				comObject.GetAvailableTraceFormats());
		}


		[Recordable(false)]
		public new
		ComErrorTypeList
		GetAvailableErrorTypes(
			EErrorGenerationMode	errorInjectionMode)
		{
			return	new ErrorTypeList(
				comObject.GetAvailableErrorTypes(
					errorInjectionMode));
		}


		[Recordable(false)]
		public
		String
		GetTrace(
			ETraceFormat			traceFormat)
		{
			return	comObject.GetTrace(
				traceFormat);
		}


		public
		void
		SetTrace(
			ETraceFormat	traceFormat,
			String			trace)
		{
			comObject.SetTrace(
				traceFormat,
				trace);
		}


		[Recordable(false)]
		public
		ComAlarmTypeList
		GetAvailableAlarmTypes()
		{
			return	new AlarmTypeList(
				comObject.GetAvailableAlarmTypes());
		}


		public
		Boolean
		TraceStatus
		{
			get	{
				return	comObject.TraceStatus;
			}
			set	{
				comObject.TraceStatus	=	value;
			}
		}


		public
		ELopAlarmType
		AlarmType
		{
			get	{
				return	comObject.AlarmType;
			}
			set	{
				comObject.AlarmType	=	value;
			}
		}
	}


	/// <summary>
	/// Every member throws NotSupportedException, so a handler can tell from this argument what
	/// kind of object raised the update but cannot read or set values through it.
	/// </summary>
	[Serializable]
	public class
	LopInjectionEventArgs
	:
		BaseInjectionEventArgs,
			ILopInjection
	{

		public
		LopInjectionEventArgs()
		{
		}


		public
		ELopErrorType
		GetErrorType(
			EErrorGenerationMode	errorInjectionMode)
		{
			throw new NotSupportedException();
		}


		public
		void
		SetErrorType(
			EErrorGenerationMode	errorInjectionMode,
			ELopErrorType			errorType)
		{
			throw new NotSupportedException();
		}


		public
		ComPathSignalLabelList
		GetAvailablePathSignalLabels()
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
			set	{
				throw new NotSupportedException();
			}
		}


		public
		ComTraceFormatList
		GetAvailableTraceFormats()
		{
			throw new NotSupportedException();
		}


		public
		ComErrorTypeList
		GetAvailableErrorTypes(
			EErrorGenerationMode	errorInjectionMode)
		{
			throw new NotSupportedException();
		}


		public
		String
		GetTrace(
			ETraceFormat			traceFormat)
		{
			throw new NotSupportedException();
		}


		public
		void
		SetTrace(
			ETraceFormat	traceFormat,
			String			trace)
		{
			throw new NotSupportedException();
		}


		public
		Int32
		PathSignalLabel
		{
			get	{
				throw new NotSupportedException();
			}
			set	{
				throw new NotSupportedException();
			}
		}


		public
		ComAlarmTypeList
		GetAvailableAlarmTypes()
		{
			throw new NotSupportedException();
		}


		public
		Boolean
		TraceStatus
		{
			get	{
				throw new NotSupportedException();
			}
			set	{
				throw new NotSupportedException();
			}
		}


		public
		ELopAlarmType
		AlarmType
		{
			get	{
				throw new NotSupportedException();
			}
			set	{
				throw new NotSupportedException();
			}
		}
	}


	#region LopInjectionNotifyUpdate shim
	public delegate void LopInjectionNotifyUpdateEventHandler(object sender, LopInjectionEventArgs e);

	/// <summary>
	/// Deriving from MarshalByRefObject means the shim is reached through a proxy, not copied, when
	/// it crosses an AppDomain or remoting boundary.
	/// </summary>
	public sealed class LopInjectionNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		/// <summary>
		/// Holds the one subscriber handler added in the constructor; nothing changes it
		/// afterwards.
		/// </summary>
		private LopInjectionNotifyUpdateEventHandler notifyUpdate;

		/// <summary>
		/// Private, so CreateEventHandler is the only way to build a shim. target must not be null:
		/// adding null leaves the field null, and OnNotifyUpdate would then fail when it reads
		/// Target.
		/// </summary>
		private LopInjectionNotifyUpdateEventHandlerShim(LopInjectionNotifyUpdateEventHandler target)
			: base()
		{
			notifyUpdate += target;
		}

		public void OnNotifyUpdate(object sender, LopInjectionEventArgs e)
		{
			// Target is the instance that owns the subscriber's method, for example a form; for a
			// static method it is null, so the handler runs directly.
			ISynchronizeInvoke syncInvoke = notifyUpdate.Target as ISynchronizeInvoke;

			// When the target needs invoking, the handler is posted to the target's thread with
			// its BeginInvoke and the caller does not wait. Otherwise it runs synchronously on the
			// calling thread.
			if ((syncInvoke != null) && (syncInvoke.InvokeRequired))
			{
				syncInvoke.BeginInvoke(notifyUpdate, new object[] { sender, e });
			}
			else
			{
				notifyUpdate(sender, e);
			}
		}

		/// <summary>
		/// Returns a delegate to the new shim's OnNotifyUpdate rather than target itself, so
		/// subscribing this delegate routes each update through the thread check.
		/// </summary>
		public static LopInjectionNotifyUpdateEventHandler CreateEventHandler(LopInjectionNotifyUpdateEventHandler target)
		{
			LopInjectionNotifyUpdateEventHandlerShim shim =
				new LopInjectionNotifyUpdateEventHandlerShim(target);

			return new LopInjectionNotifyUpdateEventHandler(shim.OnNotifyUpdate);
		}
	}
	#endregion
}
