namespace Ralsanex.Protocol.Optical.Instrument
{
    /// <summary>
    /// Managed wrapper for optical receive statistics on one connector. The readings come from the
    /// COM object on each access.
    /// </summary>
    public class OpticalConnectorStatisticRx : Ralsanex.Protocol.Design.Instrument.BaseObject, Ralsanex.Protocol.Instrument.Interop.IOpticalConnectorStatisticRx
    {
        private readonly Ralsanex.Protocol.Instrument.Interop.IOpticalConnectorStatisticRx comObject;
        
        /// <summary>
        /// The cast runs before the base constructor, so an object of the wrong type throws before
        /// any base setup takes place.
        /// </summary>
        internal OpticalConnectorStatisticRx(object comObject) : base((Ralsanex.Protocol.Instrument.Interop.IOpticalConnectorStatisticRx)comObject)
        {
            this.comObject = (Ralsanex.Protocol.Instrument.Interop.IOpticalConnectorStatisticRx)comObject;
        }

        internal OpticalConnectorStatisticRx(Ralsanex.Protocol.Instrument.Interop.IOpticalConnectorStatisticRx comObject) : base(comObject)
        {
            this.comObject = comObject;
        }


        /// <summary>
        /// Return a reference to a OpticalConnectorStatisticRx object
        /// </summary>
        [System.Obsolete("Should use GetInstance(FilterPortNumber portNumber,  IInterfaceFactoryProvider factoryProvider) instead.")]
        public static OpticalConnectorStatisticRx GetInstance(uint portNumber, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // The raw number is wrapped unchanged, so it must already be one-based.
            return GetInstance(new Ralsanex.Protocol.Design.Instrument.FilterPortNumber(portNumber), factoryProvider);
        }


        /// <summary>
        /// Return a reference to a OpticalConnectorStatisticRx object
        /// </summary>
        public static OpticalConnectorStatisticRx GetInstance(Ralsanex.Protocol.Design.Instrument.FilterPortNumber portNumber, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // The as cast yields null when the factory returns some other type.
            OpticalConnectorStatisticRx returnObject = factoryProvider.InterfaceFactory.GetOpticalConnectorStatisticRx(portNumber) as OpticalConnectorStatisticRx;

            return Ralsanex.Protocol.Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<OpticalConnectorStatisticRx>(returnObject, factoryProvider.InterfaceFactory.Instrument);
        }


        /// <summary>
        /// Return a reference to a OpticalConnectorStatisticRx object
        /// </summary>
        public static OpticalConnectorStatisticRx GetInstance(Ralsanex.Protocol.Design.Instrument.FilterTestNumber testNumber, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // This overload selects the object by test number instead of by port.
            OpticalConnectorStatisticRx returnObject = factoryProvider.InterfaceFactory.GetOpticalConnectorStatisticRx(testNumber) as OpticalConnectorStatisticRx;

            return Ralsanex.Protocol.Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<OpticalConnectorStatisticRx>(returnObject, factoryProvider.InterfaceFactory.Instrument);
        }


        /// <summary>
        /// Return a reference to a OpticalConnectorStatisticRx object
        /// </summary>
        public static OpticalConnectorStatisticRx GetInstance(Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // Without a port or test number, the factory decides which connector is used.
            OpticalConnectorStatisticRx returnObject = factoryProvider.InterfaceFactory.GetOpticalConnectorStatisticRx() as OpticalConnectorStatisticRx;

            return Ralsanex.Protocol.Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<OpticalConnectorStatisticRx>(returnObject, factoryProvider.InterfaceFactory.Instrument);
        }


        /// <summary>
        /// Retrieve the current alarm or warning (non-numeric results can be retrieved via the class Alarm).
        /// </summary>
        public Ralsanex.Protocol.Instrument.Interop.ComAlarm GetAlarm(Ralsanex.Protocol.Instrument.Interop.EOpticalConnAlarmTypeRx alarmType)
        {
            // A new Alarm wrapper is created on each call, so two calls do not return the same
            // instance.
            return new Ralsanex.Protocol.Design.Instrument.Alarm(comObject.GetAlarm(alarmType));
        }


        #region Interfaces requires these getters/setters to be explicit for .NET code
        /// <summary>
        /// The COM interface types this property as object, so the long result of the public
        /// property is returned boxed.
        /// </summary>
        object Ralsanex.Protocol.Instrument.Interop.IOpticalConnectorStatisticRx.Frequency
        {
            get
            {
                return Frequency;
            }
        }


        /// <summary>
        /// The nominal frequency is returned boxed, in the same way as Frequency.
        /// </summary>
        object Ralsanex.Protocol.Instrument.Interop.IOpticalConnectorStatisticRx.NominalFrequency
        {
            get
            {
                return NominalFrequency;
            }
        }


        /// <summary>
        /// Forwards to the public property, which builds a new FrequencyOffset wrapper on every
        /// read.
        /// </summary>
        Ralsanex.Protocol.Instrument.Interop.ComFrequencyOffset Ralsanex.Protocol.Instrument.Interop.IOpticalConnectorStatisticRx.FrequencyOffsetBelowThreshold
        {
            get
            {
                return FrequencyOffsetBelowThreshold;
            }
        }


        Ralsanex.Protocol.Instrument.Interop.ComFrequencyOffset Ralsanex.Protocol.Instrument.Interop.IOpticalConnectorStatisticRx.FrequencyOffsetAboveThreshold
        {
            get
            {
                return FrequencyOffsetAboveThreshold;
            }
        }
        #endregion


        /// <summary>
        /// Get the measured signal frequency in units of Hz.
        /// </summary>
        public long Frequency
        {
            get
            {
                // The COM object returns a currency value, which is converted here to a whole
                // number of hertz.
                return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(comObject.Frequency);
            }
        }

        [System.Obsolete("Use OpticalConnectorStatisticRx.FrequencyNegativeOffset2")]
        public long FrequencyNegativeOffset
        {
            get
            {
                // The cast to long discards any fractional part of Bps, truncating toward zero.
                return (long)FrequencyNegativeOffset2.Bps;
            }
        }
        /// <summary>
        /// Get the most negative offset of the received signal frequency with respect to the selected nominal frequency.
        /// </summary>
        public Ralsanex.Protocol.Instrument.Interop.ComFrequencyOffset FrequencyNegativeOffset2
        {
            get
            {
                // A new wrapper is created on every read, so the value reflects the instrument at
                // the time of that read.
                return new Ralsanex.Protocol.Design.Instrument.FrequencyOffset(comObject.FrequencyNegativeOffset2);
            }
        }

        [System.Obsolete("Use OpticalConnectorStatisticRx.FrequencyPositiveOffset2")]
        public long FrequencyPositiveOffset
        {
            get
            {
                // The cast to long discards any fractional part of Bps.
                return (long)comObject.FrequencyPositiveOffset2.Bps;
            }
        }
        /// <summary>
        /// Get the most positive offset of the received signal frequency with respect to the selected nominal frequency.
        /// </summary>
        public Ralsanex.Protocol.Instrument.Interop.ComFrequencyOffset FrequencyPositiveOffset2
        {
            get
            {
                return new Ralsanex.Protocol.Design.Instrument.FrequencyOffset(comObject.FrequencyPositiveOffset2);
            }
        }


        /// <summary>
        /// Gets the enabled/disabled status of the optical input.
        /// </summary>
        public bool InputStatus
        {
            get
            {
                return comObject.InputStatus;
            }
        }

        /// <summary>
        /// Get the nominal signal frequency used in the frequency offset measurement and in the auto-detection of PDH/OTN signals, in units of Hz. This is usually selected explicitly by the user, but might also be determined as a result of a measurement. In either case, the nominal frequency is not necessarily the nominal line rate of the signal and will typically be off due to normal producer tolerances (+/-20 ppm for 10G PDH/OTN signals) but also possibly due to other impairments of the signal. In such cases, it is useful to know what nominal frequency is used in a frequency offset measurement as any error in the selected nominal frequency obviously adds directly to the measurement error. If Auto Select is enabled then the automatically selected nominal frequency is returned here, otherwise the value set in SelectAutoSelect is returned.
        /// </summary>
        public long NominalFrequency
        {
            get
            {
                // The currency value is converted to hertz in the same way as Frequency.
                return Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(comObject.NominalFrequency);
            }
        }

        [System.Obsolete("Use OpticalConnectorStatisticRx.FrequencyOffset2")]
        public long FrequencyOffset
        {
            get
            {
                // The cast to long discards any fractional part of Bps.
                return (long)comObject.FrequencyOffset2.Bps;
            }
        }
        /// <summary>
        /// Get the frequency offset, in PPM or BPS, of the received signal with respect to the nominal frequency value.
        /// </summary>
        public Ralsanex.Protocol.Instrument.Interop.ComFrequencyOffset FrequencyOffset2
        {
            get
            {
                return new Ralsanex.Protocol.Design.Instrument.FrequencyOffset(comObject.FrequencyOffset2);
            }
        }


        /// <summary>
        /// Get the optical power (in dBm) measured on the received signal.
        /// Setting for GX values:
        /// GIHEL a-boards NG OTN/PDH module: valid range is [-18,4.5]dBm. For values outside this range, -35dBm or =+35dBm is returned. Also valid on 10GBASE-R/W.
        /// GIGe TR module: valid range is [-30,2]dBm. For values outside this range, -35dBm or =+35dBm is returned.
        /// GICPRI module: valid range is [-25,7]dBm for short range links and [-25,2]dBm for long range links. For values outside these ranges, -35dBm or +35dBm is returned.
        /// GICAB module: valid range is [-25,7]dBm for short range links and [-25,2]dBm for long range links. For values outside these ranges, -35dBm or +35dBm is returned.
        /// Specification in PewExtended [dBm]:
        ///  GSHELc: -18dBm to +4.5dBm
        ///  GIGe TR: [-25,0]dBm
        ///  GICPRI: -25dBm to +7dBm for Short Range optic; -25dBm to +%dBm for Long Range optic
        /// </summary>
        public double PowerLevel
        {
            get
            {
                // Out-of-range readings come back as -35 or +35 dBm, as the summary states. Treat
                // those values as limits rather than measurements.
                return comObject.PowerLevel;
            }
        }


        /// <summary>
        /// Get the optical power (in dBm) currently measured on the received signal.
        /// GIHEL a-boards NG OTN/PDH module: valid range is [-18,4.5]dBm. For values outside this range, -35dBm or =+35dBm is returned. Also valid on 10GBASE-R/W.
        /// GIGe TR module: valid range is [-30,2]dBm. For values outside this range, -35dBm or =+35dBm is returned.
        /// GICPRI module: valid range is [-25,7]dBm for short range links and [-25,2]dBm for long range links. For values outside these ranges, -35dBm or +35dBm is returned.
        /// GICAB module: valid range is [-25,7]dBm for short range links and [-25,2]dBm for long range links. For values outside these ranges, -35dBm or +35dBm is returned.
        /// </summary>
        public double LivePowerLevel
        {
            get
            {
                // This returns the current reading, whereas PowerLevel may return another value.
                // Both use the same -35/+35 dBm out-of-range markers.
                return comObject.LivePowerLevel;
            }
        }


        /// <summary>
        /// Get the power low warning level in dBm (for curiosity).
        /// GIHEL a-boards NG OTN/PDH module: value is -15 dBm for 10G links. Note that this value is not configurable by anyone.
        /// GIGe TR module: value is -21 dBm. Note that this value is not configurable by anyone.
        /// GICPRI module: value is -21 dBm for 1G links. Note that this value is not configurable by anyone.
        /// GICAB module: value is -21 dBm for 1G links. Note that this value is not configurable by anyone.
        /// </summary>
        public double PowerLowWarningLevel
        {
            get
            {
                return comObject.PowerLowWarningLevel;
            }
        }


        /// <summary>
        /// Get the power high warning level in dBm (for curiosity).
        /// GIHEL a-boards NG OTN/PDH module: value is +2 dBm for 10G links. Note that this value is not configurable by anyone.
        /// GIGe TR module: value is 0 dBm. Note that this value is not configurable by anyone.
        /// GICPRI module: value is 0 dBm for 1G links. Note that this value is not configurable by anyone.
        /// GICAB module: value is 0 dBm for 1G links. Note that this value is not configurable by anyone.
        /// </summary>
        public double PowerHighWarningLevel
        {
            get
            {
                return comObject.PowerHighWarningLevel;
            }
        }


        /// <summary>
        /// Get the optical power level (in dBm) that will trigger an alarm or automatic switch-off of the output laser on a GMTH nor GMTN module. Note that the value is adapted in a coarse granularity depending on the interface type and back-to-back mode. The common values are +2dBm, +0dBm and -4dBm (the latter is never applied on a GMTH nor GMTN port by the instrument configuration).
        /// </summary>
        public double PowerHighAlarmLevel
        {
            get
            {
                // This value is read from the instrument on every access, and it may change with
                // the interface type.
                return comObject.PowerHighAlarmLevel;
            }
        }


        /// <summary>
        /// Get the power status of the input signal. An offline status indicates that there is no input power being measured at the connector.
        /// </summary>
        public Ralsanex.Protocol.Instrument.Interop.EOpticalConnPowerStatus PowerStatus
        {
            get
            {
                return comObject.PowerStatus;
            }
        }


        /// <summary>
        /// Check whether the low and/or high frequency offset thresholds have been set to a meaningful value.
        /// </summary>
        public bool PowerThresholdValidity
        {
            get
            {
                // The getter only passes the instrument's flag through.
                return comObject.PowerThresholdValidity;
            }
        }


        public Ralsanex.Protocol.Design.Instrument.FrequencyOffset FrequencyOffsetBelowThreshold
        {
            get
            {
                // A new FrequencyOffset wrapper is created on every read.
                return new Ralsanex.Protocol.Design.Instrument.FrequencyOffset(comObject.FrequencyOffsetBelowThreshold);
            }
        }


        public Ralsanex.Protocol.Design.Instrument.FrequencyOffset FrequencyOffsetAboveThreshold
        {
            get
            {
                return new Ralsanex.Protocol.Design.Instrument.FrequencyOffset(comObject.FrequencyOffsetAboveThreshold);
            }
        }

    }
}
