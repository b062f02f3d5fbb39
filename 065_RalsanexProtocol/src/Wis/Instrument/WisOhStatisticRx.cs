using System;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Wis.Instrument
{
	/// <summary///
	/// 	C#.NET Façade implementation of Protocol IWisOhStatisticRx.
	/// </summary///
	public class WisOhStatisticRx: BaseObject, IWisOhStatisticRx
	{
		/// <summary///
		/// 	Wrapped COM object.
		/// </summary///
		private readonly IWisOhStatisticRx m_comObject;

		/// <summary///
		/// 	Constructor.
		/// </summary///
		/// <param name="comObject"////Object provenant de l'instrument.</param///
		internal WisOhStatisticRx(object comObject)
			:base((IBaseObject) (IWisOhStatisticRx) comObject)
		{
			// The cast throws if the object does not implement IWisOhStatisticRx.
			m_comObject = (IWisOhStatisticRx) comObject;
		}


		/// <summary///
		/// 	Constructor.
		/// </summary///
		/// <param name="comObject"////Object provenant de l'instrument.</param///
		internal WisOhStatisticRx(IWisOhStatisticRx comObject)
			:base(comObject)
		{
			m_comObject = comObject;
		}
		/// <summary///
		/// 	GetInstance method.
		/// </summary///
		/// <param name="factoryProvider"////Interface factory provider</param///
		/// <returns>IWisOhStatisticRx interface.</returns>
		public static WisOhStatisticRx GetInstance(IInterfaceFactoryProvider factoryProvider)
		{
			// Only the unfiltered lookup exists for this statistic.
			WisOhStatisticRx wisOhStatisticRx = factoryProvider.InterfaceFactory.GetWisOhStatisticRx() as WisOhStatisticRx;
			return BaseObject.WrapBaseObjectInEventProxy<WisOhStatisticRx>(wisOhStatisticRx, factoryProvider.InterfaceFactory.Instrument);
		}
		/// <summary///
		/// 	GetOhByte method.
		/// </summary///
		/// <param name="wisOhByte"////WisOhByte parameter.</param///
		/// <returns>int.</returns>
		public int GetOhByte(EWisOhByte wisOhByte)
		{
			// The requested overhead byte is read live from the instrument on each call and
			// returned as an int.
			return m_comObject.GetOhByte(wisOhByte);
		}

		/// <summary///
		/// 	Path signal label attribute.
		/// </summary///
		public EPathSignalLabel PathSignalLabel
		{
			get 
			{ 
				return m_comObject.PathSignalLabel;
			}
		}
	}
}
