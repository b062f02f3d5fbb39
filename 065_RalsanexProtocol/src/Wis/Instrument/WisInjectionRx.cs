using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Wis.Instrument
{
    /// <summary>
    ///  Instrument WrapperAssembly for IWisInjectionRx.
    /// </summary>
    /// <remarks>
    ///   This class is automatically generated. <br/>
    ///   Do not modify this file. Any changes to this file will be lost on next code generation.
    /// </remarks>
    public class WisInjectionRx : BaseObject, IWisInjectionRx
    {
        /// <summary>
        /// A single setting, the PLM/UNEQ monitoring flag, read and written directly on the
        /// instrument.
        /// </summary>
        private readonly IWisInjectionRx comObject;

        internal WisInjectionRx (object comObject) : base((IBaseObject)comObject)
		{
			this.comObject = (IWisInjectionRx)comObject;
		}

        internal WisInjectionRx (IWisInjectionRx comObject) : base((IBaseObject)comObject)
		{
			this.comObject = comObject;
		}

        public static WisInjectionRx GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            WisInjectionRx d = factoryProvider.InterfaceFactory.GetWisInjectionRx() as WisInjectionRx;
            return BaseObject.WrapBaseObjectInEventProxy<WisInjectionRx>(d, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        ///  Get or Set the property PlmUneqMonitoringStatus.
        /// </summary>
        public bool PlmUneqMonitoringStatus
        {
            get { return comObject.PlmUneqMonitoringStatus; }
            set { comObject.PlmUneqMonitoringStatus = value; }
        }
    }
}
