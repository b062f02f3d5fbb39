/*
 * Exposes an optical connector injection COM object through a BaseObject wrapper. Static factories
 * obtain it either by instrument path, using a shared creator, or from a factory provider by port
 * number, test number or default. Each result then passes through WrapBaseObjectInEventProxy, so a
 * remote instance comes back as an event proxy. Properties and methods forward to a typed
 * reference to the same COM object that the base class holds, and list or offset results are
 * wrapped in managed types.
 */
using System;

using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Optical.Instrument
{
	public class OpticalConnectorInjection : Design.Instrument.BaseObject, 
		IOpticalConnectorInjection
	{
        /// <summary>
        /// One shared creator that GetInterfaceInstance uses to build wrappers of this type from
        /// raw COM objects.
        /// </summary>
        private static IBaseObjectCreatable m_baseObjectCreatable =
          new OpticalConnectorInjectionCreator();

        /// <summary>
        /// The same COM object the base class holds, typed for the connector members.
        /// </summary>
        private readonly IOpticalConnectorInjection comObject; 

		/// <summary>
		/// The cast to IOpticalConnectorInjection is done before the base constructor runs, so an
		/// object of the wrong type throws InvalidCastException there.
		/// </summary>
		internal OpticalConnectorInjection(object comObject) : base(((IOpticalConnectorInjection)comObject))
		{
            this.comObject = (IOpticalConnectorInjection)comObject;
		}

        internal OpticalConnectorInjection(IOpticalConnectorInjection comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }
        
        /// <summary>
        /// If the instrument returns nothing or an object of another type, the as-cast gives null
        /// and the wrapping step returns null.
        /// </summary>
        public static IOpticalConnectorInjection GetInstanceWithPath(ProtocolInstrument instrument, string path)
        {
            OpticalConnectorInjection opticalConnectorInjection =
                instrument.GetInterfaceInstance(path, m_baseObjectCreatable) as OpticalConnectorInjection;
        
            return WrapBaseObjectInEventProxy<OpticalConnectorInjection>(
                opticalConnectorInjection, instrument);
        }

        /// <summary>
        /// The instance is registered with safeObjectNotification before it is returned; the cast
        /// requires it to implement IBaseObjectNotification, which BaseObject does.
        /// </summary>
        public static IOpticalConnectorInjection GetInstanceWithPathAndRegister(ProtocolInstrument instrument, 
            string path, ISafeObjectNotification safeObjectNotification)
        {
            IOpticalConnectorInjection opticalConnectorInjection = GetInstanceWithPath(instrument, path);

            safeObjectNotification.Register((IBaseObjectNotification)opticalConnectorInjection);

            return opticalConnectorInjection;
        }

        /// <summary>
        /// Wraps the raw number in a FilterPortNumber and calls the current overload.
        /// </summary>
        [Obsolete("Should use GetInstance(FilterPortNumber portNumber,  IInterfaceFactoryProvider factoryProvider) instead.")]
        public static OpticalConnectorInjection GetInstance(UInt32 portNumber,  IInterfaceFactoryProvider factoryProvider)
        {
            return GetInstance(new FilterPortNumber(portNumber), factoryProvider);
        }

        /// <summary>
        /// The factory's Instrument is passed to WrapBaseObjectInEventProxy, which throws if it is
        /// null.
        /// </summary>
        public static OpticalConnectorInjection GetInstance(FilterPortNumber portNumber,  IInterfaceFactoryProvider factoryProvider)
        {
            OpticalConnectorInjection opticalConnectorInjection =
                factoryProvider.InterfaceFactory.GetOpticalConnectorInjection(portNumber) as OpticalConnectorInjection;

            return WrapBaseObjectInEventProxy<OpticalConnectorInjection>(
                opticalConnectorInjection, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Same as the port overload, but selected by test number.
        /// </summary>
        public static OpticalConnectorInjection GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
        {
            OpticalConnectorInjection opticalConnectorInjection =
                factoryProvider.InterfaceFactory.GetOpticalConnectorInjection(testNumber) as OpticalConnectorInjection;

            return WrapBaseObjectInEventProxy<OpticalConnectorInjection>(
                opticalConnectorInjection, factoryProvider.InterfaceFactory.Instrument);
        }


        /// <summary>
        /// Asks the factory for its default instance, with no port or test number.
        /// </summary>
        public static OpticalConnectorInjection GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            OpticalConnectorInjection opticalConnectorInjection =
                factoryProvider.InterfaceFactory.GetOpticalConnectorInjection() as OpticalConnectorInjection;

            return WrapBaseObjectInEventProxy<OpticalConnectorInjection>(
                opticalConnectorInjection, factoryProvider.InterfaceFactory.Instrument);
        }

        #region OpticalConnectorInjection implementation

        /// <summary>
        /// Wraps the COM alarm-type list in a managed AlarmTypeList.
        /// </summary>
        public ComAlarmTypeList GetAvailableAlarmTypes()
        {
            return new AlarmTypeList(comObject.GetAvailableAlarmTypes());
        }

        public bool AlarmGenerationStatus
        {
            get
            {
                return comObject.AlarmGenerationStatus;
            }
            set
            {
                comObject.AlarmGenerationStatus = value;
            }
        }

        public EOpticalConnAlarmTypeRx AlarmType
        {
            get
            {
                return comObject.AlarmType;
            }
            set
            {
                comObject.AlarmType = value;
            }
        }

        public bool FrequencyOffsetStatus
        {
            get
            {
                return comObject.FrequencyOffsetStatus;
            }
            set
            {
                comObject.FrequencyOffsetStatus = value;
            }
        }

        public bool LaserStatus
        {
            get
            {
                return comObject.LaserStatus;
            }
            set
            {
                comObject.LaserStatus = value;
            }
        }

        /// <summary>
        /// The COM result is cast to IFrequencyOffset before wrapping, so any other type throws
        /// InvalidCastException.
        /// </summary>
        public ComFrequencyOffset GetFrequencyOffset()
        {
            return new FrequencyOffset(
                (IFrequencyOffset)comObject.GetFrequencyOffset());
        }

        public void SetFrequencyOffset(
            EFrequencyOffset unit, double frequencyOffset)
        {
            comObject.SetFrequencyOffset(unit, frequencyOffset);
        }

        #endregion
    }

    /// <summary>
    /// Builds wrappers for GetInterfaceInstance and reports the wrapper type it produces.
    /// </summary>
    public class OpticalConnectorInjectionCreator : IBaseObjectCreatable
    {
        public IBaseObject Create(object comObject)
        {
            return new OpticalConnectorInjection(comObject);
        }

        public Type GetWrapperType()
        {
            return typeof(OpticalConnectorInjection);
        }
    }
}
