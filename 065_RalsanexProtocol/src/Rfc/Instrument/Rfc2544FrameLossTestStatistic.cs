/*
 * Wraps a COM frame loss test statistic. The constructors give the object to Rfc2544TestStatistic
 * and keep a typed reference that every property here forwards to. GetInstance gets the statistic
 * from the interface factory, casts it with as, and wraps it in an event proxy bound to the
 * factory's instrument. StartTime and ElapsedTime can only be reached through the
 * IRFC2544FrameLossTestStatistic interface. GetAvailableStepRates wraps the COM list of step rates
 * for one flow direction in a new Rfc2544FrameLossStepRatesList.
 */
using System.Runtime.Remoting;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rfc.Instrument
{
    public class Rfc2544FrameLossTestStatistic : Rfc2544TestStatistic, IRFC2544FrameLossTestStatistic
    {
        private readonly IRFC2544FrameLossTestStatistic comObject;

        internal Rfc2544FrameLossTestStatistic(object comObject)
            : base(comObject)
        {
            // The cast throws InvalidCastException if comObject does not implement
            // IRFC2544FrameLossTestStatistic.
            this.comObject = (IRFC2544FrameLossTestStatistic)comObject;
        }

        internal Rfc2544FrameLossTestStatistic(IRFC2544FrameLossTestStatistic comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>Gets Rfc2544FrameLossTestStatistic from server</summary>
        public static Rfc2544FrameLossTestStatistic GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            Rfc2544FrameLossTestStatistic result = factoryProvider.InterfaceFactory.GetRfc2544FrameLossTestStatistic() as Rfc2544FrameLossTestStatistic;
            return BaseObject.WrapBaseObjectInEventProxy<Rfc2544FrameLossTestStatistic>(result, factoryProvider.InterfaceFactory.Instrument);
        }

        public int CurrentStep
        {
            get { return comObject.CurrentStep; }
        }

        object IRFC2544FrameLossTestStatistic.StartTime
        {
            get { return comObject.StartTime; }
        }

        int IRFC2544FrameLossTestStatistic.ElapsedTime
        {
            get { return comObject.ElapsedTime; }
        }

        /// <summary>Returns the available step rates of a certain direction from a Frame Loss Test</summary>
        public ComRFC2544FrameLossStepRatesList GetAvailableStepRates(ERFC2544FlowDirection flowDirection)
        {
            return new Rfc2544FrameLossStepRatesList(comObject.GetAvailableStepRates(flowDirection));
        }
    }
}
