using System;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Stream.Instrument
{
	/// <summary///
	/// 	C#.NET Façade implementation of Protocol IStreamControllerInjection.
	/// </summary///
	public class StreamControllerInjection: BaseInjection, IStreamControllerInjection
	{
		/// <summary///
		/// 	Wrapped COM object.
		/// </summary///
		private readonly IStreamControllerInjection m_comObject;

		/// <summary///
		/// 	Constructor.
		/// </summary///
		/// <param name="comObject"////Object provenant de l'instrument.</param///
		internal StreamControllerInjection(object comObject):base((IBaseInjection) (IStreamControllerInjection) comObject)
		{
			// The cast fails with InvalidCastException if the object does not implement the stream
			// controller interface; the base constructor performs the same cast first.
			m_comObject = (IStreamControllerInjection) comObject;
		}

		/// <summary///
		/// 	Constructor.
		/// </summary///
		/// <param name="comObject"////Object provenant de l'instrument.</param///
		internal StreamControllerInjection(IStreamControllerInjection comObject):base(comObject)
		{
			m_comObject = comObject;
		}

		/// <summary>
		///  Instanciation par numéro de port
		/// </summary>
		/// <param name="portNumber"></param>
		/// <param name="factoryProvider"></param>
		/// <returns></returns>
		[Obsolete("Should use GetInstance(FilterPortNumber portNumber,  IInterfaceFactoryProvider factoryProvider) instead.")]
		public static StreamControllerInjection GetInstance(uint portNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// This wraps the raw port number in a FilterPortNumber and defers to the typed
			// overload, so both paths behave the same.
			return GetInstance(new FilterPortNumber(portNumber),factoryProvider);
		}

		public static StreamControllerInjection GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// With "as", a factory result of another type becomes null rather than throwing; that
			// null is then passed to the proxy wrapper.
			StreamControllerInjection streamControllerInjection = factoryProvider.InterfaceFactory.GetStreamControllerInjection(portNumber) as StreamControllerInjection;
			// Callers receive the event proxy around the wrapper, bound to the factory's
			// instrument, rather than the bare wrapper.
			return BaseObject.WrapBaseObjectInEventProxy<StreamControllerInjection>(streamControllerInjection, factoryProvider.InterfaceFactory.Instrument);
		}

		/// <summary///
		/// 	GetInstance method.
		/// </summary///
		/// <param name="factoryProvider"////Interface factory provider</param///
		/// <returns>IStreamControllerInjection interface.</returns>
		public static StreamControllerInjection GetInstance(IInterfaceFactoryProvider factoryProvider)
		{
			// This is the variant with no filter; which instance the factory picks is decided by
			// the factory.
			StreamControllerInjection streamControllerInjection = factoryProvider.InterfaceFactory.GetStreamControllerInjection() as StreamControllerInjection;
			return BaseObject.WrapBaseObjectInEventProxy<StreamControllerInjection>(streamControllerInjection, factoryProvider.InterfaceFactory.Instrument);
		}

		/// <summary///
		/// 	GetInstance method.
		/// </summary///
		/// <returns>IStreamControllerInjection interface.</returns>
		public static StreamControllerInjection GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// The same "as"-then-wrap pattern is used here, filtered by test number only.
			StreamControllerInjection streamControllerInjection = factoryProvider.InterfaceFactory.GetStreamControllerInjection(testNumber) as StreamControllerInjection;
			return BaseObject.WrapBaseObjectInEventProxy<StreamControllerInjection>(streamControllerInjection, factoryProvider.InterfaceFactory.Instrument);
		}

		/// <summary///
		/// 	GetInstance method.
		/// </summary///
		/// <param name="streamNumber"////Stream number.</param///
		/// <param name="testNumber"////Test number.</param///
		/// <returns>IStreamControllerInjection interface.</returns>
		public static StreamControllerInjection GetInstance(FilterTestNumber testNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// Both the test filter and the stream filter are passed to the factory together.
			StreamControllerInjection streamControllerInjection = factoryProvider.InterfaceFactory.GetStreamControllerInjection(testNumber, streamNumber) as StreamControllerInjection;
			return BaseObject.WrapBaseObjectInEventProxy<StreamControllerInjection>(streamControllerInjection, factoryProvider.InterfaceFactory.Instrument);
		}

		/// <summary///
		/// 	Generation status attribute.
		/// </summary///
		public bool GenerationStatus
		{
			get 
			{ 
				// Every property reads and writes through to the instrument's COM object; nothing
				// is cached.
				return m_comObject.GenerationStatus;
			}
			set 
			{ 
				m_comObject.GenerationStatus = value;
			}
		}

		/// <summary///
		/// 	Sequence tag status attribute.
		/// </summary///
		public bool SequenceTagStatus
		{
			get 
			{ 
				return m_comObject.SequenceTagStatus;
			}
			set 
			{ 
				m_comObject.SequenceTagStatus = value;
			}
		}

		/// <summary///
		/// 	Sequence criteria attribute.
		/// </summary///
		public EStreamControllerSequenceCriteria SequenceCriteria
		{
			get 
			{ 
				return m_comObject.SequenceCriteria;
			}
			set 
			{ 
				m_comObject.SequenceCriteria = value;
			}
		}

		/// <summary///
		/// 	Stream analysis tag status attribute.
		/// </summary///
		public bool StreamAnalysisTagStatus
		{
			get 
			{ 
				return m_comObject.StreamAnalysisTagStatus;
			}
			set 
			{ 
				m_comObject.StreamAnalysisTagStatus = value;
			}
		}


		/// <summary///
		/// 	GetAvailableSequenceCriteriaList method.
		/// </summary///
		/// <returns>IStreamControllerSequenceCriteriaList interface.</returns>
		public ComStreamControllerSequenceCriteriaList GetAvailableSequenceCriteriaList()
		{
			// The returned list is a local copy, and the COM list returned by the instrument is
			// released inside the constructor.
			return new StreamControllerSequenceCriteriaList(m_comObject.GetAvailableSequenceCriteriaList());
		}
	}
}
