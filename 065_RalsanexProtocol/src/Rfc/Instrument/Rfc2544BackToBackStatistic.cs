using System;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Rfc.Instrument
{
	/// <summary///
	/// 	C#.NET Façade implementation of Protocol IRFC2544BackToBackStatistic.
	/// </summary///
	public class Rfc2544BackToBackStatistic: BaseObject, IRFC2544BackToBackStatistic
	{
		/// <summary///
		/// 	Wrapped COM object.
		/// </summary///
		private readonly IRFC2544BackToBackStatistic m_comObject;

		/// <summary///
		/// 	Constructor.
		/// </summary///
		/// <param name="comObject"////Object provenant de l'instrument.</param///
		internal Rfc2544BackToBackStatistic(object comObject)
			:base((IBaseObject) (IRFC2544BackToBackStatistic) comObject)
		{
			// The cast throws if the object lacks the back-to-back interface; the base constructor
			// has already cast it the same way.
			m_comObject = (IRFC2544BackToBackStatistic) comObject;
		}


		/// <summary///
		/// 	Constructor.
		/// </summary///
		/// <param name="comObject"////Object provenant de l'instrument.</param///
		internal Rfc2544BackToBackStatistic(IRFC2544BackToBackStatistic comObject)
			:base(comObject)
		{
			m_comObject = comObject;
		}

		/// <summary>
		/// Instanciate with flow and frame size numbers
		/// </summary>
		/// <param name="flowNumber"></param>
		/// <param name="frameSizeNumber"></param>
		/// <param name="factoryProvider"></param>
		/// <returns></returns>
		[Obsolete("Should use GetInstance(FilterFlowNumber, FilterFrameSizeNumber, ProtocolInstrument) instead.")]
		public static Rfc2544BackToBackStatistic GetInstance(uint flowNumber, uint frameSizeNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// frameSizeNumber is wrapped in FilterFrameSize, not a frame size number type, before
			// forwarding to the typed overload.
			return GetInstance(new FilterFlowNumber(flowNumber), new FilterFrameSize(frameSizeNumber), factoryProvider);
		}

		/// <summary>
		/// The factory is filtered by both flow and frame size; a result of another type becomes
		/// null through "as".
		/// </summary>
		public static Rfc2544BackToBackStatistic GetInstance(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber, IInterfaceFactoryProvider factoryProvider)
		{
			Rfc2544BackToBackStatistic rfc2544BackToBackStatistic = factoryProvider.InterfaceFactory.GetRfc2544BackToBackStatistic(flowNumber, frameSizeNumber) as Rfc2544BackToBackStatistic;
			// The returned object is the event proxy built around the wrapper for the factory's
			// instrument.
			return BaseObject.WrapBaseObjectInEventProxy<Rfc2544BackToBackStatistic>(rfc2544BackToBackStatistic, factoryProvider.InterfaceFactory.Instrument);
		}

		/// <summary>
		/// This overload filters by frame size only.
		/// </summary>
		public static Rfc2544BackToBackStatistic GetInstance(FilterFrameSize frameSizeNumber, IInterfaceFactoryProvider factoryProvider)
		{
			Rfc2544BackToBackStatistic rfc2544BackToBackStatistic = factoryProvider.InterfaceFactory.GetRfc2544BackToBackStatistic(frameSizeNumber) as Rfc2544BackToBackStatistic;
			return BaseObject.WrapBaseObjectInEventProxy<Rfc2544BackToBackStatistic>(rfc2544BackToBackStatistic, factoryProvider.InterfaceFactory.Instrument);
		}

		/// <summary///
		/// 	Maximum attribute.
		/// </summary///
		public ComRFC2544BackToBackResult Maximum
		{
			get 
			{ 
				// The result objects from the instrument are returned as-is, without any local
				// copy or release.
				return m_comObject.Maximum;
			}
		}

		/// <summary///
		/// 	Minimum attribute.
		/// </summary///
		public ComRFC2544BackToBackResult Minimum
		{
			get 
			{ 
				return m_comObject.Minimum;
			}
		}

		/// <summary///
		/// 	Current attribute.
		/// </summary///
		public ComRFC2544BackToBackResult Current
		{
			get 
			{ 
				return m_comObject.Current;
			}
		}

		/// <summary///
		/// 	Average attribute.
		/// </summary///
		public ComRFC2544BackToBackResult Average
		{
			get 
			{ 
				return m_comObject.Average;
			}
		}

		/// <summary///
		/// 	Frame size attribute.
		/// </summary///
		public int FrameSize
		{
			get 
			{ 
				// This is read live from the instrument on every access.
				return m_comObject.FrameSize;
			}
		}
	}
}
