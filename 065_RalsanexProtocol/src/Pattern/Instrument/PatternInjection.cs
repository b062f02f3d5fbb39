using System;
using Ralsanex.Protocol.Instrument.Interop;
using Interop = Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Pattern.Instrument
{	
	using Ralsanex.Protocol.Design.Instrument;

	/// <summary>Conversion class for converting COM objects to CLR objects, should not be used directly.</summary>
	public class PatternInjection : BurstInjection, Interop.IPatternInjection,
		IModelBaseErrorInjection<EPatternErrorType>, IModelBaseAlarmInjection<EPatternAlarmType>
	{
		private readonly Interop.IPatternInjection comObject = null;

		internal PatternInjection(object comObject)
			: base(comObject)
		{
			this.comObject = (Interop.IPatternInjection)comObject;
		}
		
		internal PatternInjection(Interop.IPatternInjection comObject)
            : base (comObject)
        {
            this.comObject = comObject;
        }

		/// <summary>Gets an instance of the PatternInjection class.</summary>
		/// <param name="portNumber">The filter port.</param>
		/// <param name="factoryProvider">A COM object providing access to the Interface Factory.</param>
		/// <returns>A PatternInjection instance wrapping a COM object.</returns>
		[Obsolete("Should use GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
		public static PatternInjection GetInstance(uint portNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// Accepts a raw port number and forwards through a FilterPortNumber.
			return GetInstance(new FilterPortNumber(portNumber), factoryProvider);
		}	
	
		/// <summary>Gets an instance of the PatternInjection class.</summary>
		/// <param name="portNumber">The filter port.</param>
		/// <param name="factoryProvider">A COM object providing access to the Interface Factory.</param>
		/// <returns>A PatternInjection instance wrapping a COM object.</returns>
		public static PatternInjection GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// The "as" cast turns an unexpected factory result into null before it reaches the
			// event proxy.
			var toWrap = factoryProvider.InterfaceFactory.GetPatternInjection(portNumber) as PatternInjection;
			// The caller gets the event proxy around the wrapper, bound to the factory's
			// instrument.
			return BaseObject.WrapBaseObjectInEventProxy<PatternInjection>(toWrap, factoryProvider.InterfaceFactory.Instrument);
		}
		
		/// <summary>Gets an instance of the PatternInjection class.</summary>
		/// <param name="factoryProvider">A COM object providing access to the Interface Factory.</param>
		/// <returns>A PatternInjection instance wrapping a COM object.</returns>
		public static PatternInjection GetInstance(IInterfaceFactoryProvider factoryProvider)
		{
			var toWrap = factoryProvider.InterfaceFactory.GetPatternInjection() as PatternInjection;
			return BaseObject.WrapBaseObjectInEventProxy<PatternInjection>(toWrap, factoryProvider.InterfaceFactory.Instrument);
		}
        #region Alarm Type Configuration

		///<summary> Retrieve the available Alarm Type</summary>
		///<returns>IList of literals denoting available Alarm types.</returns>
		public ComAlarmTypeList GetAvailableAlarmTypes()
		{
			// AlarmTypeList copies the COM list, so the returned list is a CLR copy independent of
			// the instrument.
			ComAlarmTypeList available = new AlarmTypeList(comObject.GetAvailableAlarmTypes());
			return available;
		}

		///<summary>Sets or gets the injected Alarm type.</summary>
		///<returns><see cref="EPatternAlarmType"/>Denotes the current, set Alarm Type.</returns>
		public EPatternAlarmType AlarmType
		{
			set {comObject.AlarmType = value;}
			get {return comObject.AlarmType;}
		}
        #endregion

        #region Alarm Burst Type Configuration

		///<summary> Retrieve the available Alarm Burst Type</summary>
		///<returns>IList of literals denoting available Alarm types.</returns>
		public ComAlarmTypeList GetAvailableAlarmBurstTypes()
		{
			ComAlarmTypeList available = new AlarmTypeList(comObject.GetAvailableAlarmBurstTypes());
			return available;
		}

		///<summary>Sets or gets the Alarm Burst type to inject.</summary>
		///<returns><see cref="EPatternAlarmType"/>Denotes the current, set Alarm Type.</returns>
		public EPatternAlarmType AlarmBurstType
		{
			set {comObject.AlarmBurstType = value;}
			get {return comObject.AlarmBurstType;}
		}
		#endregion

        #region Error Type Configuration

		/// <summary>Retrieves the current selected error type according to the given error injection mode.</summary>
		/// <param name="errorInjectionMode">An ERROR_GENERATION_MODE representing the mode to retrieve the selected error type for.</param>
		/// <returns>An EPatternErrorType representing the selected error type.</returns>
		public EPatternErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
		{
			// The error type is kept per generation mode, so reading with one mode says nothing
			// about another.
			return comObject.GetErrorType(errorInjectionMode);
		}
		
		/// <summary>Sets the error type on the filter for the given error injection mode.</summary>
		/// <param name="errorType">One of the values available in the error type list.</param>
		/// <param name="errorInjectionMode">An ERROR_GENERATION_MODE representing the mode to retrieve the selected error type for.</param>
		public void SetErrorType(EErrorGenerationMode errorInjectionMode , EPatternErrorType errorType)
		{
			// Only the selection for the given mode changes; other modes keep their error types.
			comObject.SetErrorType(errorInjectionMode, errorType);
		}

		/// <summary>Gets a list of available error types according to mode.</summary>
		/// <param name="errorInjectionMode">An ERROR_GENERATION_MODE representing the mode to retrieve the available error types for.</param>
		/// <returns>A list of available error types.</returns>
		public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode)
		{
			// The available error types depend on the mode passed in.
			ComErrorTypeList errorTypeList = new ErrorTypeList(comObject.GetAvailableErrorTypes(errorInjectionMode));
			return errorTypeList;
		}
		#endregion

        #region Error Burst Type Configuration

		/// <summary>Gets a list of available error burst types.</summary>
		/// <returns>A list of available error burst types.</returns>
		public ComErrorTypeList GetAvailableErrorBurstTypes()
		{
			ComErrorTypeList errorTypeList = new ErrorTypeList(comObject.GetAvailableErrorBurstTypes());
			return errorTypeList;
		}

		/// <summary>Sets or gets the Error Burst type.</summary>
		/// <returns><see cref="EPatternErrorType"/>Denotes the current, set Error Type.</returns>
		public EPatternErrorType ErrorBurstType
		{
			set {comObject.ErrorBurstType = value;}
			get {return comObject.ErrorBurstType;}
		}
		#endregion
	}
}
