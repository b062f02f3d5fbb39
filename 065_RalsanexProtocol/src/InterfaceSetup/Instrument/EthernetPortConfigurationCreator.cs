using System;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Metrics.Instrument;

namespace Ralsanex.Protocol.InterfaceSetup.Instrument
{
	/// <summary///
	/// 	C#.NET Façade implementation of Creator IEthernetPortConfiguration.
	/// </summary///
	public class EthernetPortConfigurationCreator: IBaseObjectCreatable
	{	
		/// <summary///
		/// 	Creates the wrapper.
		/// </summary///
		/// <param name="comObject"////Object provenant de l'instrument.</param///
		public IBaseObject Create(object comObject)
		{
			// The wrapper's constructor performs the cast, so a non-matching object throws there.
			return new EthernetPortConfiguration(comObject);
		}


		/// <summary>
		/// This reports the concrete wrapper type that Create produces.
		/// </summary>
		public System.Type GetWrapperType()
		{
			return typeof(EthernetPortConfiguration);
		}
	}
}
