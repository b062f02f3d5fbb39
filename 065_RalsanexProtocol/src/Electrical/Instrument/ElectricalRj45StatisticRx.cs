/*
 * Wraps the instrument's RJ45 electrical receive statistics: alarms, measured and nominal
 * frequency, frequency offsets and the cabling mode. Instances come either from a path lookup on a
 * ProtocolInstrument, which builds the wrapper through the creator at the end of this file, or
 * from the interface factory keyed by port number, test number or neither. Both routes return the
 * object as wrapped by WrapBaseObjectInEventProxy. Nothing is cached: every getter reads the
 * interop object again and converts its result, turning currency values into Int64 and offsets or
 * alarms into fresh wrapper objects. Where the interop interface types a member as object or
 * ComFrequencyOffset, an explicit implementation forwards to the public, more specific member.
 */
using System;

using Ralsanex.Protocol.Instrument.Interop;

using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Electrical.Instrument
{
    public class ElectricalRj45StatisticRx : BaseObject, IElectricalRj45StatisticRx
    {
        private readonly IElectricalRj45StatisticRx comObject;

        /// <summary>
        /// The cast sits in the base call's argument, so an object lacking
        /// IElectricalRj45StatisticRx throws before the base constructor runs.
        /// </summary>
        internal ElectricalRj45StatisticRx(object comObject)
            : base((IElectricalRj45StatisticRx)comObject)
        {
            this.comObject = (IElectricalRj45StatisticRx)comObject;
        }

        internal ElectricalRj45StatisticRx(IElectricalRj45StatisticRx comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// Shared creator handed to GetInterfaceInstance so the instrument can build this wrapper
        /// for a path; one creator instance serves all calls.
        /// </summary>
        private static IBaseObjectCreatable m_baseObjectCreatable = new ElectricalRj45StatisticRxCreator();
        public static IElectricalRj45StatisticRx GetInstanceWithPath(ProtocolInstrument instrument, string path)
        {
            // The as-cast gives null when the object found at the path is not this wrapper type.
            ElectricalRj45StatisticRx instance = instrument.GetInterfaceInstance(path, m_baseObjectCreatable) as ElectricalRj45StatisticRx;
            return BaseObject.WrapBaseObjectInEventProxy(instance, instrument);
        }

        public static IElectricalRj45StatisticRx GetInstanceWithPathAndRegister(ProtocolInstrument instrument, string path, ISafeObjectNotification safeObjectNotification)
        {
            // What gets registered is the returned proxy, cast to IBaseObjectNotification, not the
            // unwrapped instance.
            IElectricalRj45StatisticRx instance = GetInstanceWithPath(instrument, path);
            safeObjectNotification.Register(instance as IBaseObjectNotification);
            return instance;
        }

        [Obsolete("Should use GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
        public static ElectricalRj45StatisticRx GetInstance(uint portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            return GetInstance(new FilterPortNumber(portNumber), factoryProvider);
        }

        public static ElectricalRj45StatisticRx GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            ElectricalRj45StatisticRx instance = factoryProvider.InterfaceFactory.GetElectricalRj45StatisticRx(portNumber) as ElectricalRj45StatisticRx;
            return BaseObject.WrapBaseObjectInEventProxy(instance, factoryProvider.InterfaceFactory.Instrument);
        }

        public static ElectricalRj45StatisticRx GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
        {
            ElectricalRj45StatisticRx instance = factoryProvider.InterfaceFactory.GetElectricalRj45StatisticRx(testNumber) as ElectricalRj45StatisticRx;
            return BaseObject.WrapBaseObjectInEventProxy(instance, factoryProvider.InterfaceFactory.Instrument);
        }


        public static ElectricalRj45StatisticRx GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            ElectricalRj45StatisticRx instance = factoryProvider.InterfaceFactory.GetElectricalRj45StatisticRx() as ElectricalRj45StatisticRx;
            return BaseObject.WrapBaseObjectInEventProxy(instance, factoryProvider.InterfaceFactory.Instrument);
        }

        #region IElectricalRj45StatisticRx Members

        /// <summary>
        /// Each call wraps the interop alarm for the given type in a new Alarm, so repeated calls
        /// return distinct objects.
        /// </summary>
        public ComAlarm GetAlarm(EElectricalRj45AlarmType alarmType)
        {
            return new Alarm(this.comObject.GetAlarm(alarmType));
        }

        /// <summary>
        /// The interop interface exposes the value as object, so this forwards the converted long,
        /// boxed.
        /// </summary>
        object IElectricalRj45StatisticRx.Frequency
        {
            get { return this.Frequency; }
        }

        public long Frequency
        {
            get
            {
                // The interop value is currency-typed; Utility converts it to a 64-bit integer on
                // every read.
                return Utility.ConvertComCurrencyToInt64(this.comObject.Frequency);
            }
        }

        /// <summary>
        /// The negative and positive offsets are fetched separately, and each read builds a new
        /// FrequencyOffset.
        /// </summary>
        public ComFrequencyOffset FrequencyNegativeOffset
        {
            get
            {
                return new FrequencyOffset(this.comObject.FrequencyNegativeOffset);
            }
        }

        public ComFrequencyOffset FrequencyPositiveOffset
        {
            get
            {
                return new FrequencyOffset(this.comObject.FrequencyPositiveOffset);
            }
        }

        object IElectricalRj45StatisticRx.NominalFrequency
        {
            get { return this.NominalFrequency; }
        }

        public long NominalFrequency
        {
            get
            {
                return Utility.ConvertComCurrencyToInt64(this.comObject.NominalFrequency);
            }
        }

        public ComFrequencyOffset FrequencyOffset
        {
            get
            {
                return new FrequencyOffset(this.comObject.FrequencyOffset);
            }
        }

        /// <summary>
        /// Forwards to the public property, whose FrequencyOffset result serves as the
        /// ComFrequencyOffset this interface expects.
        /// </summary>
        ComFrequencyOffset IElectricalRj45StatisticRx.FrequencyOffsetBelowThreshold
        {
            get { return this.FrequencyOffsetBelowThreshold; }
        }

        public FrequencyOffset FrequencyOffsetBelowThreshold
        {
            get
            {
                return new FrequencyOffset(this.comObject.FrequencyOffsetBelowThreshold);
            }
        }

        ComFrequencyOffset IElectricalRj45StatisticRx.FrequencyOffsetAboveThreshold
        {
            get { return this.FrequencyOffsetAboveThreshold; }
        }

        public FrequencyOffset FrequencyOffsetAboveThreshold
        {
            get
            {
                return new FrequencyOffset(this.comObject.FrequencyOffsetAboveThreshold);
            }
        }

        /// <summary>
        /// Returned as the interop enum, unconverted.
        /// </summary>
        public EElectricalRj45CablingMode CablingMode
        {
            get { return this.comObject.CablingMode; }
        }
        #endregion
    }

    /// <summary>
    /// Lets the instrument's path lookup build this wrapper: Create goes through the internal
    /// constructor that takes object, and GetWrapperType names the resulting class.
    /// </summary>
    public class ElectricalRj45StatisticRxCreator : IBaseObjectCreatable
    {
        public IBaseObject Create(object comObject)
        {
            return new ElectricalRj45StatisticRx(comObject);
        }

        public Type GetWrapperType()
        {
            return typeof(ElectricalRj45StatisticRx);
        }
    }
}
