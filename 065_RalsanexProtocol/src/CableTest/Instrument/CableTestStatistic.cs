using System;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Metrics.Instrument;

namespace Ralsanex.Protocol.CableTest.Instrument
{
	/// <summary///
	/// 	C#.NET Façade implementation of Protocol ICableTestStatistic.
	/// </summary///
	public class CableTestStatistic: BaseObject, ICableTestStatistic
	{
		/// <summary///
		/// 	Wrapped COM object.
		/// </summary///
		private readonly ICableTestStatistic m_comObject;

		/// <summary>
		/// A factory result of another type becomes null through "as" and is still passed to the
		/// proxy wrapper.
		/// </summary>
		public static CableTestStatistic GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
		{
			CableTestStatistic cableTestStatistic = factoryProvider.InterfaceFactory.GetCableTestStatistic(testNumber) as CableTestStatistic;
			return BaseObject.WrapBaseObjectInEventProxy<CableTestStatistic>(cableTestStatistic, factoryProvider.InterfaceFactory.Instrument);
		}
		/// <summary>
		/// This is the variant with no filter; the selection is left to the factory.
		/// </summary>
		public static CableTestStatistic GetInstance(IInterfaceFactoryProvider factoryProvider)
		{
			CableTestStatistic cableTestStatistic = factoryProvider.InterfaceFactory.GetCableTestStatistic() as CableTestStatistic;
			return BaseObject.WrapBaseObjectInEventProxy<CableTestStatistic>(cableTestStatistic, factoryProvider.InterfaceFactory.Instrument);
		}

		/// <summary>
		/// Instanciate with port number
		/// </summary>
		/// <param name="portNumber"></param>
		/// <param name="factoryProvider"></param>
		/// <returns></returns>
		[Obsolete("Should use GetInstance(FilterPortNumber portNumber,IInterfaceFactoryProvider factoryProvider) instead.")]
		public static CableTestStatistic GetInstance(uint portNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// This wraps the raw uint in FilterPortNumber and calls the typed overload below.
			return GetInstance(new FilterPortNumber(portNumber),factoryProvider);
		}

		/// <summary>
		/// Unlike EthernetPortConfiguration, no port is treated specially here; every port goes
		/// through the same factory call.
		/// </summary>
		public static CableTestStatistic GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
		{
			CableTestStatistic cableTestStatistic = factoryProvider.InterfaceFactory.GetCableTestStatistic(portNumber) as CableTestStatistic;
			return BaseObject.WrapBaseObjectInEventProxy<CableTestStatistic>(cableTestStatistic, factoryProvider.InterfaceFactory.Instrument);
		}
		/// <summary///
		/// 	Constructor.
		/// </summary///
		/// <param name="comObject"////Object provenant de l'instrument.</param///
		internal CableTestStatistic(object comObject)
			:base((IBaseObject) (ICableTestStatistic) comObject)
		{
			// The cast throws if the object is not an ICableTestStatistic.
			m_comObject = (ICableTestStatistic) comObject;
		}


		/// <summary///
		/// 	Constructor.
		/// </summary///
		/// <param name="comObject"////Object provenant de l'instrument.</param///
		internal CableTestStatistic(ICableTestStatistic comObject)
			:base(comObject)
		{
			m_comObject = comObject;
		}

		/// <summary///
		/// 	Worst wire map pair attribute.
		/// </summary///
		public EPairId WorstWireMapPair
		{
			get 
			{ 
				// All values are read live from the instrument on each access.
				return m_comObject.WorstWireMapPair;
			}
		}

		/// <summary///
		/// 	Worst propagation delay pair attribute.
		/// </summary///
		public EPairId WorstPropDelayPair
		{
			get 
			{ 
				return m_comObject.WorstPropDelayPair;
			}
		}

		/// <summary///
		/// 	Worst length pair attribute.
		/// </summary///
		public EPairId WorstLengthPair
		{
			get 
			{ 
				return m_comObject.WorstLengthPair;
			}
		}

		/// <summary///
		/// 	Skew delay attribute.
		/// </summary///
		public int SkewDelay
		{
			get 
			{ 
				// This is the skew between pairs as returned by the instrument; the unit is the
				// instrument's own.
				return m_comObject.SkewDelay;
			}
		}

		/// <summary///
		/// 	Skew delay pair attribute.
		/// </summary///
		public EPairId SkewDelayPair
		{
			get 
			{ 
				return m_comObject.SkewDelayPair;
			}
		}

		/// <summary///
		/// 	Skew delay verdict attribute.
		/// </summary///
		public ECrossingIndication SkewDelayVerdict
		{
			get 
			{ 
				return m_comObject.SkewDelayVerdict;
			}
		}
	}
}
