/*
 * Wraps the transmit side of an optical connector configuration around a COM object. Scalar
 * properties read and write straight through to that object. The list getters build new managed
 * list objects from the COM results. The GetInstance overloads ask the interface factory for an
 * object scoped by port, by test, or by neither, then pass the result through the event proxy
 * wrapper. GetMemberMinValue handles the FrequencyOffset member differently, so that its minimum
 * comes back as a managed FrequencyOffset instead of the raw base value.
 */
namespace Ralsanex.Protocol.Optical.Instrument
{
    using System;
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Instrument.Interop;

    public class OpticalConnectorConfigurationTx : Ralsanex.Protocol.Design.Instrument.BaseConfiguration, Ralsanex.Protocol.Instrument.Interop.IOpticalConnectorConfigurationTx
    {
        private readonly Ralsanex.Protocol.Instrument.Interop.IOpticalConnectorConfigurationTx comObject;

        /// <summary>
        /// The cast throws InvalidCastException if the object does not implement
        /// IOpticalConnectorConfigurationTx.
        /// </summary>
        internal OpticalConnectorConfigurationTx(Object comObject) : base(comObject)
        {
            this.comObject = (Ralsanex.Protocol.Instrument.Interop.IOpticalConnectorConfigurationTx) comObject;
        }

        internal OpticalConnectorConfigurationTx(Ralsanex.Protocol.Instrument.Interop.IOpticalConnectorConfigurationTx comObject) : base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// Wraps the bare port number in FilterPortNumber and delegates to the filter overload, so
        /// both paths return the same kind of object.
        /// </summary>
        [Obsolete("Should use GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
        public static Ralsanex.Protocol.Optical.Instrument.OpticalConnectorConfigurationTx GetInstance(uint portNumber, IInterfaceFactoryProvider factoryProvider) 
        {
            return GetInstance(new FilterPortNumber(portNumber), factoryProvider);
        }

        public static Ralsanex.Protocol.Optical.Instrument.OpticalConnectorConfigurationTx GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider) 
        {
            // Because of the as cast, a factory result of any other type becomes null, and that
            // null is passed to the proxy wrapper.
            OpticalConnectorConfigurationTx returnValue = factoryProvider.InterfaceFactory.GetOpticalConnectorConfigurationTx(portNumber) as OpticalConnectorConfigurationTx;
            return BaseObject.WrapBaseObjectInEventProxy<OpticalConnectorConfigurationTx>(returnValue, factoryProvider.InterfaceFactory.Instrument);
        }

        public static Ralsanex.Protocol.Optical.Instrument.OpticalConnectorConfigurationTx GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Follows the same pattern as the port overload, but scopes the request by test number
            // instead.
            OpticalConnectorConfigurationTx returnValue = factoryProvider.InterfaceFactory.GetOpticalConnectorConfigurationTx(testNumber) as OpticalConnectorConfigurationTx;
            return BaseObject.WrapBaseObjectInEventProxy<OpticalConnectorConfigurationTx>(returnValue, factoryProvider.InterfaceFactory.Instrument);
        }

        public static Ralsanex.Protocol.Optical.Instrument.OpticalConnectorConfigurationTx GetInstance(IInterfaceFactoryProvider factoryProvider) 
        {
            // Uses the factory's parameterless overload, with no port or test filter.
            OpticalConnectorConfigurationTx returnValue = factoryProvider.InterfaceFactory.GetOpticalConnectorConfigurationTx() as OpticalConnectorConfigurationTx;
            return BaseObject.WrapBaseObjectInEventProxy<OpticalConnectorConfigurationTx>(returnValue, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// This property and the others below keep no local state. Each get or set is a direct COM
        /// call, so a read returns the COM object's current value.
        /// </summary>
        public double LaserWavelength
        {
            get
            {
                return comObject.LaserWavelength;
            }
            set
            {
                comObject.LaserWavelength = value;
            }
        }

        public Ralsanex.Protocol.Instrument.Interop.EOpticalConnFramingType FramingType
        {
            get
            {
                return comObject.FramingType;
            }
            set
            {
                comObject.FramingType = value;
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

        public bool WisStatus
        {
            get
            {
                return comObject.WisStatus;
            }
            set
            {
                comObject.WisStatus = value;
            }
        }

        public bool InvertedPolarityStatus
        {
            get
            {
                return comObject.InvertedPolarityStatus;
            }
            set
            {
                comObject.InvertedPolarityStatus = value;
            }
        }

        public Ralsanex.Protocol.Instrument.Interop.ComConfigurableLaserWavelengthList GetAvailableLaserWavelengths()
        {
            // Builds a new ConfigurableLaserWavelengthList on every call.
            return new ConfigurableLaserWavelengthList(comObject.GetAvailableLaserWavelengths());
        }

        public Ralsanex.Protocol.Instrument.Interop.ComFramingTypeList GetAvailableFramingTypes()
        {
            return new FramingTypeList(comObject.GetAvailableFramingTypes());
        }

        [Obsolete]
        public Ralsanex.Protocol.Instrument.Interop.ComFrequencyOffset GetFrequencyOffset()
        {
            // The COM result is cast to IFrequencyOffset before it is wrapped. A result that does
            // not implement that interface throws InvalidCastException.
            return new FrequencyOffset((IFrequencyOffset)comObject.GetFrequencyOffset());
        }

        [Obsolete]
        public void SetFrequencyOffset(Ralsanex.Protocol.Instrument.Interop.EFrequencyOffset unit, double frequencyOffset)
        {
            comObject.SetFrequencyOffset(unit, frequencyOffset);
        }

        public Ralsanex.Protocol.Instrument.Interop.ComTransceiverModeList GetAvailableTransceiverModes()
        {
            return new TransceiverModeList(comObject.GetAvailableTransceiverModes());
        }

        public Ralsanex.Protocol.Instrument.Interop.EOpticalConnTransceiverMode TransceiverMode
        {
            get
            {
                return comObject.TransceiverMode;
            }
            set
            {
                comObject.TransceiverMode = value;
            }
        }

        public override object GetMemberMinValue(string memberId)
        {
            object returnValue = null;

            // The comparison is exact and case-sensitive. Only "FrequencyOffset" is wrapped; every
            // other id returns the base result as it is.
            if(memberId == "FrequencyOffset")
            {
                // Uses the two-argument FrequencyOffset constructor with true, unlike
                // GetFrequencyOffset, which uses the one-argument form.
                returnValue = new FrequencyOffset((IFrequencyOffset)base.GetMemberMinValue(memberId), true);
            }
            else
            {
                returnValue = base.GetMemberMinValue(memberId);
            }

            return returnValue;
        }
    }
}
