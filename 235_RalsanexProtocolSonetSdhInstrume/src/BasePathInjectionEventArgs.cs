/*
 * Serializable event-argument type for path injection events. It derives from the injection event
 * arguments, so it inherits their members, and adds the path injection interface on top. Each
 * member declared here throws NotImplementedException, as the inherited ones do. These arguments
 * therefore carry the shape of the path injection interface without any settings behind it, and a
 * handler must not read or set values through them.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// Arguments for events of type <see cref="BasePathInjection"/>.
    /// </summary>
    /// <remarks>See each event for the content of the <c>sender</c> parameter.</remarks>
    [System.Serializable]
    public class BasePathInjectionEventArgs : BaseInjectionEventArgs, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBasePathInjection
    {
        #region Construction/destruction

		/// <summary>
		/// Initializes a new instance of the <see cref="BasePathInjectionEventArgs"/> class.
		/// </summary>
		public BasePathInjectionEventArgs() {}

		#endregion

		#region Methods

		/// <summary>
		/// The error type is keyed by generation mode, so the getter and setter each take the mode
		/// as their first argument; both throw here instead of consulting any instrument.
		/// </summary>
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathErrorType GetErrorType(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode)
		{
			throw new System.NotImplementedException();
		}

		public void SetErrorType(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathErrorType errorType)
		{
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Path signal label members are declared here alongside the injection members and, like
		/// them, throw on every call.
		/// </summary>
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComPathSignalLabelList GetAvailablePathSignalLabels()
		{
			throw new System.NotImplementedException();
		}

		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComErrorTypeList GetAvailableErrorTypes(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode)
		{
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// The trace is keyed by trace format, so the same trace can be read per format; this
		/// getter and the setter below both throw.
		/// </summary>
		public string GetTrace(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat traceFormat)
		{
			throw new System.NotImplementedException();
		}

		public void SetTrace(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat traceFormat, string trace)
		{
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// The available-type lists for alarms and trace formats are not built here; each call
		/// raises the exception instead of returning a list.
		/// </summary>
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarmTypeList GetAvailableAlarmTypes()
		{
			throw new System.NotImplementedException();
		}

		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTraceFormatList GetAvailableTraceFormats()
		{
			throw new System.NotImplementedException();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Uses the SDH signal label enumeration; both accessors throw, as do those of the trace
		/// and alarm properties that follow.
		/// </summary>
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathSignalLabelSdh PathSignalLabel
		{
			get
			{
				throw new System.NotImplementedException();
			}

			set
			{
				throw new System.NotImplementedException();
			}
		}

		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat TraceFormat
		{
			get
			{
				throw new System.NotImplementedException();
			}

			set
			{
				throw new System.NotImplementedException();
			}
		}

		public bool TraceStatus
		{
			get
			{
				throw new System.NotImplementedException();
			}

			set
			{
				throw new System.NotImplementedException();
			}
		}

		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathAlarmType AlarmType
		{
			get
			{
				throw new System.NotImplementedException();
			}

			set
			{
				throw new System.NotImplementedException();
			}
		}

		#endregion
	}
}
