/*
 * Wraps the receive-side Lop settings of the interop layer: LopInjectionRx forwards the
 * TimMonitoringStatus and PlmMonitoringStatus switches, the expected trace and its format, and the
 * path signal label to the wrapped ILopInjectionRx, and wraps list results in managed list types.
 * Updates reach subscribers as LopInjectionRxEventArgs, which implements the same interface only
 * to carry its type, with every member throwing NotSupportedException. The shim at the end moves a
 * subscriber's handler onto its own thread in the same way as the LopInjection shim.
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
	public class LopInjectionRx
	:
		BaseObject, ILopInjectionRx
	{

		/// <summary>
		/// Set once from the constructor argument that the base class also receives; every member
		/// below goes through it.
		/// </summary>
		private readonly ILopInjectionRx comObject;

		internal
		LopInjectionRx(ILopInjectionRx comObject)
		:
			base(comObject)
				// (IBaseObject)
		{
			this.comObject = comObject;
		}


		/// <summary>
		/// Creates a new LopInjectionRxEventArgs for each notification and hands it to
		/// OnBaseNotifyUpdate.
		/// </summary>
		[Recordable(false)]
		protected override void
		OnNotifyUpdate(
			String					updatedObjectXml)
		{
			LopInjectionRxEventArgs e =
				new LopInjectionRxEventArgs();

			OnBaseNotifyUpdate(e);
		}


		public
		Boolean
		TimMonitoringStatus
		{
			get	{
				return	comObject.TimMonitoringStatus;
			}
			set	{
				comObject.TimMonitoringStatus	=	value;
			}
		}


		public
		ETraceFormat
		ExpectedTraceFormat
		{
			get	{
				return	comObject.ExpectedTraceFormat;
			}
			set	{
				comObject.ExpectedTraceFormat	=	value;
			}
		}


		/// <summary>
		/// new hides the base member of the same name; each call returns a fresh TraceFormatList
		/// around the instrument's list.
		/// </summary>
		[Recordable(false)]
		public new
		ComTraceFormatList
		GetAvailableTraceFormats()
		{
			return	new TraceFormatList(
				comObject.GetAvailableTraceFormats());
		}


		public
		Boolean
		PlmMonitoringStatus
		{
			get	{
				return	comObject.PlmMonitoringStatus;
			}
			set	{
				comObject.PlmMonitoringStatus	=	value;
			}
		}


		public
		EVtSignalLabelSdh
		PathSignalLabel
		{
			get	{
				return	comObject.PathSignalLabel;
			}
			set	{
				comObject.PathSignalLabel	=	value;
			}
		}


		/// <summary>
		/// GetExpectedTrace and SetExpectedTrace pass the format and text through unchanged; no
		/// length or content checks are made in this class.
		/// </summary>
		public
		String
		GetExpectedTrace(
			ETraceFormat			traceFormat)
		{
			return	comObject.GetExpectedTrace(
				traceFormat);
		}


		public
		void
		SetExpectedTrace(
			ETraceFormat	traceFormat,
			String			trace)
		{
			comObject.SetExpectedTrace(
				traceFormat,
				trace);
		}


		/// <summary>
		/// A fresh PathSignalLabelList wraps each returned list; unlike GetAvailableTraceFormats,
		/// this method is not marked new.
		/// </summary>
		[ Recordable(false) ]
		public
		ComPathSignalLabelList
		GetAvailablePathSignalLabels()
		{
			return new	PathSignalLabelList(
				comObject.GetAvailablePathSignalLabels());
		}
	}


	/// <summary>
	/// Every member throws NotSupportedException; the argument tells a handler the kind of object
	/// that changed but carries none of its values.
	/// </summary>
	[Serializable]
	public class
	LopInjectionRxEventArgs
	:
		BaseObjectEventArgs,
			ILopInjectionRx
	{

		public
		LopInjectionRxEventArgs()
		{
		}


		public
		Boolean
		TimMonitoringStatus
		{
			get	{
				throw new NotSupportedException();
			}
			set	{
				throw new NotSupportedException();
			}
		}


		public
		ETraceFormat
		ExpectedTraceFormat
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
		Boolean
		PlmMonitoringStatus
		{
			get	{
				throw new NotSupportedException();
			}
			set	{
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
			set	{
				throw new NotSupportedException();
			}
		}


		public
		String
		GetExpectedTrace(
			ETraceFormat			traceFormat)
		{
			throw new NotSupportedException();
		}


		public
		void
		SetExpectedTrace(
			ETraceFormat	traceFormat,
			String			trace)
		{
			throw new NotSupportedException();
		}


		public
		ComPathSignalLabelList
		GetAvailablePathSignalLabels()
		{
			throw new NotSupportedException();
		}
	}


	#region LopInjectionRxNotifyUpdate shim
	public delegate void LopInjectionRxNotifyUpdateEventHandler(object sender, LopInjectionRxEventArgs e);

	/// <summary>
	/// The same pattern as the LopInjection shim: CreateEventHandler is the only way to build one,
	/// and a null target must not be passed. The single stored handler is posted with BeginInvoke
	/// when its target requires invoking and is called directly otherwise.
	/// </summary>
	public sealed class LopInjectionRxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		private LopInjectionRxNotifyUpdateEventHandler notifyUpdate;

		private LopInjectionRxNotifyUpdateEventHandlerShim(LopInjectionRxNotifyUpdateEventHandler target)
			: base()
		{
			notifyUpdate += target;
		}

		public void OnNotifyUpdate(object sender, LopInjectionRxEventArgs e)
		{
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

		public static LopInjectionRxNotifyUpdateEventHandler CreateEventHandler(LopInjectionRxNotifyUpdateEventHandler target)
		{
			LopInjectionRxNotifyUpdateEventHandlerShim shim =
				new LopInjectionRxNotifyUpdateEventHandlerShim(target);

			return new LopInjectionRxNotifyUpdateEventHandler(shim.OnNotifyUpdate);
		}
	}
	#endregion
}
