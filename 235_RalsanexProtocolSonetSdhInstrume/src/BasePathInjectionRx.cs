namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    using Ralsanex.Protocol.Services.Script.Recorder;

    /// <summary>
    /// Base wrapper for the expected path receive settings of the COM object.
    /// </summary>
    public abstract class BasePathInjectionRx : BaseObject, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBasePathInjectionRx
    {
        #region Fields

		/// <summary>
		/// Wrapped COM object.
		/// </summary>
		private readonly Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBasePathInjectionRx comObject;

		#endregion

		#region Construction/destruction

		/// <summary>
		/// Initializes a new instance of the <see cref="BasePathInjectionRx"/> class.
		/// Internal constructor: This class should not be created by a user.
		/// </summary>
		/// <param name="comObject">The COM object.</param>
		internal BasePathInjectionRx(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBasePathInjectionRx comObject) : base(comObject) 
		{
			// Derives directly from BaseObject rather than BaseInjection, so none of the error or
			// alarm generation members apply here.
			this.comObject = comObject;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Passes through to COM; the setter is recordable because it changes the receiver
		/// configuration.
		/// </summary>
		public bool TimMonitoringStatus
		{
			get 
			{
				// Retrieve COM interface value, convert to .NET and return.
				return comObject.TimMonitoringStatus;
			}

			set
			{
				// Convert .NET value to COM and store in COM interface.
				comObject.TimMonitoringStatus = value;
			}
		}

		/// <summary>
		/// Returns a snapshot copy and is marked non-recordable because it only queries the
		/// instrument.
		/// </summary>
		[RecordableAttribute(false)]
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComPathSignalLabelList GetAvailablePathSignalLabels()
		{
 			// Obtain value from COM, convert and return.
			return new PathSignalLabelList(comObject.GetAvailablePathSignalLabels());
		}

		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat ExpectedTraceFormat
		{
			get 
			{
				// Retrieve COM interface value, convert to .NET and return.
				return comObject.ExpectedTraceFormat;
			}

			set
			{
				// Convert .NET value to COM and store in COM interface.
				comObject.ExpectedTraceFormat = value;
			}
		}

		public bool PlmMonitoringStatus
		{
			get 
			{
				// Retrieve COM interface value, convert to .NET and return.
				return comObject.PlmMonitoringStatus;
			}

			set
			{
				// Convert .NET value to COM and store in COM interface.
				comObject.PlmMonitoringStatus = value;
			}
		}

		/// <summary>
		/// Reads the expected trace in the given format; non-recordable because it only queries.
		/// </summary>
		[RecordableAttribute(false)]
		public string GetExpectedTrace(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat traceFormat)
		{
 			// Obtain value from COM, convert and return.
			return comObject.GetExpectedTrace(traceFormat);
		}

		/// <summary>
		/// Recordable; sets the expected trace that received traces are compared against.
		/// </summary>
		public void SetExpectedTrace(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat traceFormat, string trace)
		{
 			// Convert and pass value to COM.
			comObject.SetExpectedTrace(traceFormat, trace);
		}

		[RecordableAttribute(false)]
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTraceFormatList GetAvailableTraceFormats()
		{
 			// Obtain value from COM, convert and return.
			return new TraceFormatList(comObject.GetAvailableTraceFormats());
		}

		/// <summary>
		/// This expected label is a receive setting, separate from the transmitted label in
		/// BasePathOhInjection.
		/// </summary>
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathSignalLabelSdh PathSignalLabel
		{
			get 
			{
				// Retrieve COM interface value, convert to .NET and return.
				return comObject.PathSignalLabel;
			}

			set
			{
				// Convert .NET value to COM and store in COM interface.
				comObject.PathSignalLabel = value;
			}
		}

		#endregion
	}
}
