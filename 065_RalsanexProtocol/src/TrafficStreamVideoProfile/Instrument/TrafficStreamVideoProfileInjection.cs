using System;

namespace Ralsanex.Protocol.TrafficStreamVideoProfile.Instrument
{
	/// <summary>
	/// Implementation of the TrafficStreamVideoProfileInjection type for the ProtocolInstrument.
	/// </summary>
	public class TrafficStreamVideoProfileInjection
	:	Ralsanex.Protocol.Design.Instrument.BaseInjection,
		Ralsanex.Protocol.Instrument.Interop.ITrafficStreamVideoProfileInjection
	{
		/// <summary>
		/// This is a second, more specific reference to the same COM object that the base class
		/// holds as IBaseInjection.
		/// </summary>
		private readonly Ralsanex.Protocol.Instrument.Interop.ITrafficStreamVideoProfileInjection comObject;

		/// <summary>
		/// Internal constructor for the class. It should not be used publicly.
		/// </summary>
		/// <param name="comObject">Instrument object reference</param>
		internal TrafficStreamVideoProfileInjection(object comObject) : base(comObject)
		{
			// The base constructor runs first and casts to IBaseInjection, so an object lacking
			// either interface throws InvalidCastException.
			this.comObject = (Ralsanex.Protocol.Instrument.Interop.ITrafficStreamVideoProfileInjection)comObject;
		}

		/// <summary>
		/// Internal constructor for the class. It should not be used publicly.
		/// </summary>
		/// <param name="comObject">TrafficStreamVideoProfileInjection object reference</param>
		internal TrafficStreamVideoProfileInjection(Ralsanex.Protocol.Instrument.Interop.ITrafficStreamVideoProfileInjection comObject) : base((Ralsanex.Protocol.Instrument.Interop.IBaseInjection)comObject)
		{
			this.comObject = comObject;
		}

		/// <summary>
		/// Return an instance of this object.
		/// </summary>
		/// <param name="portNumber">Port number</param>
		/// <param name="streamNumber">Stream number</param>
		/// <param name="factoryProvider">Object factory provider</param>
		public static TrafficStreamVideoProfileInjection GetInstance(Ralsanex.Protocol.Design.Instrument.FilterPortNumber portNumber, Ralsanex.Protocol.Design.Instrument.FilterStreamNumber streamNumber, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider)
		{
			// The "as" cast yields null if the factory returns another type. The result is always
			// wrapped in an event proxy bound to the factory's instrument.
			TrafficStreamVideoProfileInjection comObject = factoryProvider.InterfaceFactory.GetTrafficStreamVideoProfileInjection(portNumber, streamNumber) as TrafficStreamVideoProfileInjection;
			return WrapBaseObjectInEventProxy<TrafficStreamVideoProfileInjection>(comObject, factoryProvider.InterfaceFactory.Instrument);
		}

		/// <summary>
		/// Returns the available Alarm types.
		/// </summary>
		public Ralsanex.Protocol.Instrument.Interop.ComAlarmTypeList GetAvailableAlarmTypes()
		{
			// Alarm and error type lists are copied into local list objects instead of being
			// returned as the raw COM lists.
			return new Ralsanex.Protocol.Design.Instrument.AlarmTypeList(this.comObject.GetAvailableAlarmTypes());
		}

		/// <summary>
		/// Get or set applicable alarm type.
		/// </summary>
		public Ralsanex.Protocol.Instrument.Interop.ETrafficStreamVideoProfileAlarmType AlarmType
		{
			get
			{
				return this.comObject.AlarmType;
			}
			set
			{
				this.comObject.AlarmType = value;
			}
		}

		/// <summary>
		/// Returns the available error types.
		/// </summary>
		/// <param name="errorInjectionMode">Error injection mode</param>
		public Ralsanex.Protocol.Instrument.Interop.ComErrorTypeList GetAvailableErrorTypes(Ralsanex.Protocol.Instrument.Interop.EErrorGenerationMode errorInjectionMode)
		{
			return new Ralsanex.Protocol.Design.Instrument.ErrorTypeList(this.comObject.GetAvailableErrorTypes(errorInjectionMode));
		}

		/// <summary>
		/// Get applicable error type for an error generation mode (a Traffic Stream Video Profile error).
		/// </summary>
		/// <param name="errorInjectionMode">Error injection mode</param>
		public Ralsanex.Protocol.Instrument.Interop.ETrafficStreamVideoProfileErrorType GetErrorType(Ralsanex.Protocol.Instrument.Interop.EErrorGenerationMode errorInjectionMode)
		{
			// Error types are kept per generation mode, so a value set for one mode does not
			// change the value read for another mode.
			return this.comObject.GetErrorType(errorInjectionMode);
		}

		/// <summary>
		/// Set applicable error type for an error generation mode (a Traffic Stream Video Profile error).
		/// </summary>
		/// <param name="errorInjectionMode">Error injection mode</param>
		/// <param name="errorType">Error type</param>
		public void SetErrorType(Ralsanex.Protocol.Instrument.Interop.EErrorGenerationMode errorInjectionMode, Ralsanex.Protocol.Instrument.Interop.ETrafficStreamVideoProfileErrorType errorType)
		{
			this.comObject.SetErrorType(errorInjectionMode, errorType);
		}

		/// <summary>
		/// Get or set the video codec to transmit.
		/// </summary>
		public Ralsanex.Protocol.Instrument.Interop.ETrafficStreamVideoProfileCodec Codec
		{
			get
			{
				return this.comObject.Codec;
			}
			set
			{
				this.comObject.Codec = value;
			}
		}

		/// <summary>
		/// Get or set the video number of channels to transmit.
		/// </summary>
		public System.Int32 NumberOfChannels
		{
			get
			{
				return this.comObject.NumberOfChannels;
			}
			set
			{
				this.comObject.NumberOfChannels = value;
			}
		}

		/// <summary>
		/// Get the list of available codec.
		/// </summary>
		public Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamVideoProfileCodecList GetAvailableCodecs()
		{
			// The COM result is cast to ITrafficStreamVideoProfileCodecList before it is wrapped,
			// so a different return type throws InvalidCastException.
			return new Ralsanex.Protocol.TrafficStreamVideoProfile.Instrument.QueryTrafficStreamVideoProfileCodecList((Ralsanex.Protocol.Instrument.Interop.ITrafficStreamVideoProfileCodecList)this.comObject.GetAvailableCodecs());
		}
	}
}
