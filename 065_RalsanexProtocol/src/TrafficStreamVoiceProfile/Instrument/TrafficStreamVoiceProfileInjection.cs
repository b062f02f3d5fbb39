/*
 * Wraps an instrument-side voice-profile injection for a traffic stream behind
 * ITrafficStreamVoiceProfileInjection, on top of BaseInjection. GetInstance picks the stream by
 * port and stream number through the provider's interface factory. It then wraps the result in an
 * event proxy tied to the factory's Instrument. Alarm type, codec and call count forward straight
 * to the underlying object. Error types are kept per EErrorGenerationMode, so the getter, the
 * setter and the available-types query all take that mode. Each of the three available-value
 * queries hands its fetched interop list to a new managed list object.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TrafficStreamVoiceProfile.Instrument
{
    public class TrafficStreamVoiceProfileInjection : BaseInjection, ITrafficStreamVoiceProfileInjection
    {
        private readonly ITrafficStreamVoiceProfileInjection comObject;

        /// <summary>
        /// The untyped object goes to BaseInjection first, so an object lacking
        /// ITrafficStreamVoiceProfileInjection throws InvalidCastException only after the base
        /// constructor has run.
        /// </summary>
        internal TrafficStreamVoiceProfileInjection(object comObject) :
                    base(comObject)
        {
            this.comObject = (ITrafficStreamVoiceProfileInjection)comObject;
        }

        internal TrafficStreamVoiceProfileInjection(ITrafficStreamVoiceProfileInjection comObject)
                : base(comObject)
        {
            this.comObject = comObject;
        }

        public static TrafficStreamVoiceProfileInjection GetInstance(
            FilterPortNumber portNumber,
            FilterStreamNumber streamNumber,
            IInterfaceFactoryProvider factoryProvider)
        {
            // A factory result of another type becomes null through the as cast, and that null is
            // what gets wrapped.
            TrafficStreamVoiceProfileInjection baseObject = factoryProvider.InterfaceFactory.GetTrafficStreamVoiceProfileInjection(portNumber, streamNumber) as TrafficStreamVoiceProfileInjection;
            return WrapBaseObjectInEventProxy<TrafficStreamVoiceProfileInjection>(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        public ComAlarmTypeList GetAvailableAlarmTypes()
        {
            return new AlarmTypeList(this.comObject.GetAvailableAlarmTypes());
        }

        public ETrafficStreamVoiceProfileAlarmType AlarmType
        {
            get
            {
                return this.comObject.AlarmType;
            }
            set
            {
                this.comObject.AlarmType = value;
            }
        }

        public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode)
        {
            return new ErrorTypeList(this.comObject.GetAvailableErrorTypes(errorInjectionMode));
        }

        public ETrafficStreamVoiceProfileErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
        {
            return this.comObject.GetErrorType(errorInjectionMode);
        }

        public void SetErrorType(EErrorGenerationMode errorInjectionMode, ETrafficStreamVoiceProfileErrorType errorType)
        {
            this.comObject.SetErrorType(errorInjectionMode, errorType);
        }

        public ETrafficStreamVoiceProfileCodec Codec
        {
            get
            {
                return this.comObject.Codec;
            }
            set
            {
                this.comObject.Codec = value;
            }
        }

        public int NumberOfCalls
        {
            get
            {
                return this.comObject.NumberOfCalls;
            }
            set
            {
                this.comObject.NumberOfCalls = value;
            }
        }

        public ComTrafficStreamVoiceProfileCodecList  GetAvailableCodecs()
        {
            // The returned list is explicitly cast to ITrafficStreamVoiceProfileCodecList, so an
            // object without that interface throws InvalidCastException before any list is built.
            return new QueryTrafficStreamVoiceProfileCodecList((ITrafficStreamVoiceProfileCodecList)this.comObject.GetAvailableCodecs());
        }
    }
}
