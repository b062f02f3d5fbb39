using System;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.ExpertMode.Instrument;

namespace Ralsanex.Protocol.Optical.Instrument
{
	/// <summary>
	/// Represents the optical connector threshold injection.
	/// </summary>
	public class OpticalConnectorThresholdInjection : BaseThresholdInjection, IOpticalConnectorThresholdInjection
	{
		/// <summary>
		/// The COM object encapsulated.
		/// </summary>
		private readonly IOpticalConnectorThresholdInjection comObject;

		/// <summary>
		/// Constructs a OpticalConnectorThresholdInjection from a COM object.
		/// </summary>
		/// <param name="comObject">The com object that needs
		/// to be encapsulated</param>
		internal OpticalConnectorThresholdInjection(object comObject) : base(comObject)
		{
			// A cast failure throws InvalidCastException when the object does not implement
			// IOpticalConnectorThresholdInjection.
			this.comObject = (IOpticalConnectorThresholdInjection) comObject;
		}

		/// <summary>
		/// Constructs a OpticalConnectorThresholdInjection from a COM object.
		/// </summary>
		/// <param name="comObject">The com object that needs
		/// to be encapsulated</param>
		internal OpticalConnectorThresholdInjection(IOpticalConnectorThresholdInjection comObject) : base(comObject)
		{
			this.comObject = comObject;
		}

		/// <summary>
		/// Gets a managed OpticalConnectorThresholdInjection corresponding to the port number provided.
		/// Kept this way to maintain backward compatibility, but ideally we should pass a filter to specify the port number.
		/// </summary>
		[Obsolete("Should use GetInstance(FilterPortNumber portNumber,  IInterfaceFactoryProvider factoryProvider) instead.")]
		public static OpticalConnectorThresholdInjection GetInstance(uint portNumber, IInterfaceFactoryProvider factoryProvider)
		{	
			// Forwards to the filter overload, so both overloads resolve the port the same way.
			return GetInstance(new FilterPortNumber(portNumber), factoryProvider);
		}

		/// <summary>
		/// Gets a managed OpticalConnectorThresholdInjection corresponding to the COM object provided by the Factory.
		/// </summary>
		/// <param name="factoryProvider">An interface factory provider.</param>
		/// <returns>An initialized OpticalConnectorThresholdInjection</returns>
		public static OpticalConnectorThresholdInjection GetInstance( FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider )
		{
			// A factory result of any other type becomes null through the "as" cast before it is
			// wrapped.
			OpticalConnectorThresholdInjection opticalConnectorThresholdInjection = factoryProvider.InterfaceFactory.GetOpticalConnectorThresholdInjection(portNumber) as OpticalConnectorThresholdInjection;
			return WrapBaseObjectInEventProxy<OpticalConnectorThresholdInjection>(opticalConnectorThresholdInjection, factoryProvider.InterfaceFactory.Instrument);
		}

		/// <summary>
		/// Gets a managed OpticalConnectorThresholdInjection corresponding to the port number provided by the Test Number.
		/// The test number must bring back only 1 port number, if more, the first one will be taken, 
		/// if none, an exception is raised.
		/// </summary>
		/// <param name="factoryProvider">An interface factory provider.</param>
		/// <returns>An initialized OpticalConnectorThresholdInjection</returns>
		public static OpticalConnectorThresholdInjection GetInstance( FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider )
		{
			// The factory resolves the test number to a port, and the returned object is wrapped
			// against the same instrument.
			OpticalConnectorThresholdInjection opticalConnectorThresholdInjection = factoryProvider.InterfaceFactory.GetOpticalConnectorThresholdInjection(testNumber) as OpticalConnectorThresholdInjection;
			return WrapBaseObjectInEventProxy<OpticalConnectorThresholdInjection>(opticalConnectorThresholdInjection, factoryProvider.InterfaceFactory.Instrument);
		}

		/// <summary>
		/// Gets a managed OpticalConnectorThresholdInjection corresponding to the COM object provided by the Factory
		/// </summary>
		/// <param name="factoryProvider">An interface factory provider.</param>
		/// <returns>An initialized OpticalConnectorThresholdInjection</returns>
		public static OpticalConnectorThresholdInjection GetInstance( IInterfaceFactoryProvider factoryProvider )
		{
			OpticalConnectorThresholdInjection opticalConnectorThresholdInjection = factoryProvider.InterfaceFactory.GetOpticalConnectorThresholdInjection() as OpticalConnectorThresholdInjection;
			return WrapBaseObjectInEventProxy<OpticalConnectorThresholdInjection>(opticalConnectorThresholdInjection, factoryProvider.InterfaceFactory.Instrument);
		}
	}
}
