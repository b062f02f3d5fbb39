namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// Base wrapper for error and alarm injection settings of the COM object.
    /// </summary>
    public abstract class BaseInjection : BaseObject, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseInjection
    {
        #region Fields

		/// <summary>
		/// Wrapped COM object.
		/// </summary>
		private readonly Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseInjection comObject;

		#endregion

		#region Construction/destruction

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseInjection"/> class.
		/// Internal constructor: This class should not be created by a user.
		/// </summary>
		/// <param name="comObject">The COM object.</param>
		internal BaseInjection(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseInjection comObject) : base(comObject) 
		{
			// Keeps the interface typed as IBaseInjection so members can be called without a cast;
			// the base class receives the same object.
			this.comObject = comObject;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Not marked as non-recordable, so this call is captured by the script recorder, like
		/// every setter in this class.
		/// </summary>
		public void SendManualError()
		{
			comObject.SendManualError();
		}

		#endregion

		#region Properties

		/// <summary>
		/// The getter and setter pass straight through to the COM object; the wrapper neither
		/// caches nor validates the value.
		/// </summary>
		public bool AlarmGenerationStatus
		{
			get 
			{
				// Retrieve COM interface value, convert to .NET and return.
				return comObject.AlarmGenerationStatus;
			}

			set
			{
				// Convert .NET value to COM and store in COM interface.
				comObject.AlarmGenerationStatus = value;
			}
		}

		public bool AutomatedErrorGenerationStatus
		{
			get 
			{
				// Retrieve COM interface value, convert to .NET and return.
				return comObject.AutomatedErrorGenerationStatus;
			}

			set
			{
				// Convert .NET value to COM and store in COM interface.
				comObject.AutomatedErrorGenerationStatus = value;
			}
		}

		public bool AutomatedErrorContinuousModeStatus
		{
			get 
			{
				// Retrieve COM interface value, convert to .NET and return.
				return comObject.AutomatedErrorContinuousModeStatus;
			}

			set
			{
				// Convert .NET value to COM and store in COM interface.
				comObject.AutomatedErrorContinuousModeStatus = value;
			}
		}

		/// <summary>
		/// Any range check on the amount is left to the COM object, since the value is passed
		/// through unchanged.
		/// </summary>
		public int AmountOfManualErrors
		{
			get 
			{
				// Retrieve COM interface value, convert to .NET and return.
				return comObject.AmountOfManualErrors;
			}

			set
			{
				// Convert .NET value to COM and store in COM interface.
				comObject.AmountOfManualErrors = value;
			}
		}

		/// <summary>
		/// The rate is passed through as a double with no range check in the wrapper.
		/// </summary>
		public System.Double AutomatedErrorRate
		{
			get 
			{
				// Retrieve COM interface value, convert to .NET and return.
				return comObject.AutomatedErrorRate;
			}

			set
			{
				// Convert .NET value to COM and store in COM interface.
				comObject.AutomatedErrorRate = value;
			}
		}

		#endregion
	}
}
