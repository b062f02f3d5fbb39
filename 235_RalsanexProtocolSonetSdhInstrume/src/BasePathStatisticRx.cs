namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    using Ralsanex.Protocol.Services.Script.Recorder;

    #region Attributes

    // Class-level marking: every member of this type only reads values, so none of them is
    // recorded.
    [RecordableAttribute(false)]
    #endregion

    /// <summary>
    /// Base wrapper for received path statistics of the COM object.
    /// </summary>
    public abstract class BasePathStatisticRx : BaseObject, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBasePathStatisticRx
    {
        #region Fields

		/// <summary>
		/// Wrapped COM object.
		/// </summary>
		private readonly Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBasePathStatisticRx comObject;

		#endregion

		#region Construction/destruction

		/// <summary>
		/// Initializes a new instance of the <see cref="BasePathStatisticRx"/> class.
		/// Internal constructor: This class should not be created by a user.
		/// </summary>
		/// <param name="comObject">The COM object.</param>
		internal BasePathStatisticRx(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBasePathStatisticRx comObject) : base(comObject) 
		{
			this.comObject = comObject;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Wraps the COM result in Error, which builds a .NET snapshot at the time of the call.
		/// </summary>
		[RecordableAttribute(false)]
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComError GetError(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathErrorType errorType)
		{
 			// Obtain value from COM, convert and return.
			return new Error(comObject.GetError(errorType));
		}

		[RecordableAttribute(false)]
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarm GetAlarm(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathAlarmType alarmType)
		{
 			// Obtain value from COM, convert and return.
			return new Alarm(comObject.GetAlarm(alarmType));
		}

		#endregion

		#region Properties

		/// <summary>
		/// Read-only; this is the format of the received trace as reported by the instrument.
		/// </summary>
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat TraceFormat
		{
			get 
			{
				// Retrieve COM interface value, convert to .NET and return.
				return comObject.TraceFormat;
			}
		}

		public string Trace
		{
			get 
			{
				// Retrieve COM interface value, convert to .NET and return.
				return comObject.Trace;
			}
		}

		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathSignalLabelSdh PathSignalLabel
		{
			get 
			{
				// Retrieve COM interface value, convert to .NET and return.
				return comObject.PathSignalLabel;
			}
		}

		/// <summary>
		/// Read-only; its value is supplied entirely by the COM object.
		/// </summary>
		public bool TraceValidityStatus
		{
			get 
			{
				// Retrieve COM interface value, convert to .NET and return.
				return comObject.TraceValidityStatus;
			}
		}

		#endregion
	}
}
