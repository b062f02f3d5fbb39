namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// Abstract base that forwards every injection setting directly to the COM object. Derived
	/// classes keep their own typed reference alongside this one.
	/// </summary>
	public abstract class BaseInjection
	: BaseObject
	, Ralsanex.Protocol.Instrument.Interop.IBaseInjection
	{
		// BaseObject interface
		private readonly Ralsanex.Protocol.Instrument.Interop.IBaseInjection comObject;


		/// <summary>
		/// The private default constructor that avoids that the object will be instantiated by the user. 
		/// </summary>
		internal BaseInjection (object comObject)
		: this( (Ralsanex.Protocol.Instrument.Interop.IBaseInjection) comObject )
		{
		}
		/// <summary>
		/// The private default constructor that avoids that the object will be instantiated by the user.
		/// </summary>
		internal BaseInjection (Ralsanex.Protocol.Instrument.Interop.IBaseInjection comObject)
		: base( (Ralsanex.Protocol.Instrument.Interop.IBaseObject)comObject )
		{
			this.comObject = comObject;
		}


		/// <summary>
		/// Sends a manual error.
		/// </summary>
		public virtual void SendManualError()
		{
			// The wrapper adds no checks or caching here; any validation is done by the
			// instrument.
			this.comObject.SendManualError();
		}


		/// <summary>
		/// Status of the generation of alarm on test failed.
		/// Modifier specifying whether an alarm should be generated or not.
		/// </summary>
		public virtual bool AlarmGenerationStatus
		{
			get
			{
				return this.comObject.AlarmGenerationStatus;
			}
			set
			{
				this.comObject.AlarmGenerationStatus = value;
			}
		}
		/// <summary>
		/// Status of the generation of automated errors on the stream.
		/// Modifier specifying whether or not automated errors should be generated.
		/// </summary>
		public virtual bool AutomatedErrorGenerationStatus
		{
			get
			{
				return this.comObject.AutomatedErrorGenerationStatus;
			}
			set
			{
				this.comObject.AutomatedErrorGenerationStatus = value;
			}
		}
		/// <summary>
		/// Status of the continuous mode of the automated error injection.
		/// </summary>
		public virtual bool AutomatedErrorContinuousModeStatus
		{
			get
			{
				return this.comObject.AutomatedErrorContinuousModeStatus;
			}
			set
			{
				this.comObject.AutomatedErrorContinuousModeStatus = value;
			}
		}
		/// <summary>
		/// Amount of the manual errors to be generated.
		/// </summary>
		public virtual int AmountOfManualErrors
		{
			get
			{
				return this.comObject.AmountOfManualErrors;
			}
			set
			{
				this.comObject.AmountOfManualErrors = value;
			}
		}
		/// <summary>
		/// Rate of the automated errors to be generated.
		/// </summary>
		public virtual double AutomatedErrorRate
		{
			get
			{
				return this.comObject.AutomatedErrorRate;
			}
			set
			{
				// The value is passed through unchanged, so the instrument alone checks its range.
				this.comObject.AutomatedErrorRate = value;
			}
		}
	}
}
