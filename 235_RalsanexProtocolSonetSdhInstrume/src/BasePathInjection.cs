namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    using Ralsanex.Protocol.Services.Script.Recorder;

    /// <summary>
    /// Base wrapper for path error, alarm and trace injection of the COM object.
    /// </summary>
    public abstract class BasePathInjection : BaseInjection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBasePathInjection
    {
        #region Fields

		/// <summary>
		/// Wrapped COM object.
		/// </summary>
		private readonly Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBasePathInjection comObject;

		#endregion

		#region Construction/destruction

		/// <summary>
		/// Initializes a new instance of the <see cref="BasePathInjection"/> class.
		/// Internal constructor: This class should not be created by a user.
		/// </summary>
		/// <param name="comObject">The COM object.</param>
		internal BasePathInjection(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBasePathInjection comObject) : base(comObject) 
		{
			// Hides the base field with a more derived interface type; both fields hold the same
			// object.
			this.comObject = comObject;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Query methods are marked non-recordable so that reading values does not add steps to a
		/// recorded script.
		/// </summary>
		[RecordableAttribute(false)]
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathErrorType GetErrorType(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode)
		{
 			// Obtain value from COM, convert and return.
			return comObject.GetErrorType(errorInjectionMode);
		}

		/// <summary>
		/// A setter is left recordable so that replaying a script reproduces the configuration
		/// change.
		/// </summary>
		public void SetErrorType(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathErrorType errorType)
		{
 			// Convert and pass value to COM.
			comObject.SetErrorType(errorInjectionMode, errorType);
		}

		/// <summary>
		/// Copies the COM list into a serializable .NET list; the caller receives a snapshot, not a
		/// live view.
		/// </summary>
		[RecordableAttribute(false)]
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComErrorTypeList GetAvailableErrorTypes(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode)
		{
 			// Obtain value from COM, convert and return.
			return new ErrorTypeList(comObject.GetAvailableErrorTypes(errorInjectionMode));
		}

		/// <summary>
		/// The trace is read in the requested format, which may differ from the current TraceFormat
		/// property.
		/// </summary>
		[RecordableAttribute(false)]
		public string GetTrace(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat traceFormat)
		{
 			// Obtain value from COM, convert and return.
			return comObject.GetTrace(traceFormat);
		}

		/// <summary>
		/// Recordable; the format and the text are passed to COM together, so they should match.
		/// </summary>
		public void SetTrace(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat traceFormat, string trace)
		{
 			// Convert and pass value to COM.
			comObject.SetTrace(traceFormat, trace);
		}

		/// <summary>
		/// Returns a serializable copy of the COM list, made when the call runs.
		/// </summary>
		[RecordableAttribute(false)]
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarmTypeList GetAvailableAlarmTypes()
		{
 			// Obtain value from COM, convert and return.
			return new AlarmTypeList(comObject.GetAvailableAlarmTypes());
		}

		[RecordableAttribute(false)]
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTraceFormatList GetAvailableTraceFormats()
		{
 			// Obtain value from COM, convert and return.
			return new TraceFormatList(comObject.GetAvailableTraceFormats());
		}

		#endregion

		#region Properties

		/// <summary>
		/// This changes the active trace format, which is separate from the format argument passed
		/// to GetTrace and SetTrace.
		/// </summary>
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat TraceFormat
		{
			get 
			{
				// Retrieve COM interface value, convert to .NET and return.
				return comObject.TraceFormat;
			}

			set
			{
				// Convert .NET value to COM and store in COM interface.
				comObject.TraceFormat = value;
			}
		}

		public bool TraceStatus
		{
			get 
			{
				// Retrieve COM interface value, convert to .NET and return.
				return comObject.TraceStatus;
			}

			set
			{
				// Convert .NET value to COM and store in COM interface.
				comObject.TraceStatus = value;
			}
		}

		/// <summary>
		/// Any validation of the alarm type is left to the COM object.
		/// </summary>
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathAlarmType AlarmType
		{
			get 
			{
				// Retrieve COM interface value, convert to .NET and return.
				return comObject.AlarmType;
			}

			set
			{
				// Convert .NET value to COM and store in COM interface.
				comObject.AlarmType = value;
			}
		}

		#endregion
	}
}
