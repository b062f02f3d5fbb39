/*
 * Wraps an instrument-side SAT single-service test statistic behind
 * ISatSingleServiceTestStatistic. GetInstance selects the statistic by port and service number,
 * optionally narrowed by a step number. It fetches the statistic from the provider's interface
 * factory and wraps it in an event proxy tied to the factory's Instrument. Frame loss, jitter,
 * latency and both throughput figures each come with a bool verdict property. All of them, plus
 * Service and Step, are read from the underlying object on every access, with nothing cached.
 */
using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Sat.Instrument
{

    public class SatSingleServiceTestStatistic : BaseObject, ISatSingleServiceTestStatistic
    {
        private readonly ISatSingleServiceTestStatistic comObject;

        /// <summary>
        /// The untyped object is handed to BaseObject before the cast, so an object lacking
        /// ISatSingleServiceTestStatistic throws InvalidCastException after the base constructor
        /// has run.
        /// </summary>
        internal SatSingleServiceTestStatistic(Object comObject) : base(comObject)
        {
            this.comObject = (ISatSingleServiceTestStatistic)comObject;
        }

        internal SatSingleServiceTestStatistic(ISatSingleServiceTestStatistic comObject) :
            base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// Returns the statistic for one service on one port, without a step filter.
        /// </summary>
        public static SatSingleServiceTestStatistic GetInstance(
            FilterPortNumber portNumber,
            FilterServiceNumber serviceNumber,
            IInterfaceFactoryProvider factoryProvider)
        {
            // When the factory returns another type, the as cast yields null, and that null is
            // what gets wrapped.
            SatSingleServiceTestStatistic baseObject = factoryProvider.InterfaceFactory.GetSatSingleServiceTestStatistic(portNumber, serviceNumber) as SatSingleServiceTestStatistic;
            return WrapBaseObjectInEventProxy<SatSingleServiceTestStatistic>(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }


        /// <summary>
        /// Works like the overload above, but the factory also receives a step number that picks
        /// one step of the service.
        /// </summary>
        public static SatSingleServiceTestStatistic GetInstance(
            FilterPortNumber portNumber,
            FilterServiceNumber serviceNumber,
            FilterStepNumber stepNumber,
            IInterfaceFactoryProvider factoryProvider)
        {
            SatSingleServiceTestStatistic baseObject = factoryProvider.InterfaceFactory.GetSatSingleServiceTestStatistic(portNumber, serviceNumber, stepNumber) as SatSingleServiceTestStatistic;
            return WrapBaseObjectInEventProxy<SatSingleServiceTestStatistic>(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        #region ISatSingleServiceTestStatistic Members

        public double FrameLossPercentage
        {
            get
            {
                return this.comObject.FrameLossPercentage;
            }
        }
        public bool FrameLossPercentageVerdict
        {
            get
            {
                return this.comObject.FrameLossPercentageVerdict;
            }
        }
        public double MaximumJitter
        {
            get
            {
                return this.comObject.MaximumJitter;
            }
        }
        public bool MaximumJitterVerdict
        {
            get
            {
                return this.comObject.MaximumJitterVerdict;
            }
        }
        public double MaximumLatency
        {
            get
            {
                return this.comObject.MaximumLatency;
            }
        }
        public bool MaximumLatencyVerdict
        {
            get
            {
                return this.comObject.MaximumLatencyVerdict;
            }
        }
        public double AverageThroughput
        {
            get
            {
                return this.comObject.AverageThroughput;
            }
        }
        public bool AverageThroughputVerdict
        {
            get
            {
                return this.comObject.AverageThroughputVerdict;
            }
        }
        public double MaximumThroughput
        {
            get
            {
                return this.comObject.MaximumThroughput;
            }
        }
        public bool MaximumThroughputVerdict
        {
            get
            {
                return this.comObject.MaximumThroughputVerdict;
            }
        }
        /// <summary>
        /// Service and Step are read from the underlying object, not taken from the filters that
        /// were given to GetInstance.
        /// </summary>
        public int Service
        {
            get
            {
                return this.comObject.Service;
            }
        }
        public bool SlaVerdict
        {
            get
            {
                return this.comObject.SlaVerdict;
            }
        }
        public int Step
        {
            get
            {
                return this.comObject.Step;
            }
        }

        #endregion

    } // End of SatSingleServiceTestStatistic Class
} // End of Ralsanex.Protocol.Sat.Instrument Namespace
