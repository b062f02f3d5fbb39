/*
 * Wraps an IPingInjection COM object so ping settings can be read and written from managed code.
 * Every property reads or writes straight through to the COM object with no caching or checks, so
 * values, ranges and errors all come from the COM side. Instances come from the GetInstance
 * overloads, which ask the provider's interface factory for the injection selected by port, by
 * test or with no filter. Each overload then wraps the result in an event proxy tied to the
 * factory's instrument.
 */
using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ping.Instrument
{
    public class PingInjection : BaseInjection, IPingInjection
    {
        /// <summary>
        /// Typed copy of the reference the base class also receives, so the properties can call
        /// IPingInjection members without casting on each access.
        /// </summary>
        private readonly IPingInjection comObject;

        #region Constructors

        /// <summary>
        /// The base constructor runs first; the cast afterwards throws InvalidCastException if the
        /// object is not an IPingInjection.
        /// </summary>
        internal PingInjection(object comObject)
            : base(comObject)
        {
            this.comObject = (IPingInjection)comObject;
        }

        /// <summary>
        /// Public overload that takes an already typed interface, so no cast is needed.
        /// </summary>
        public PingInjection(IPingInjection comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        #endregion

        [Obsolete("Should use GetInstance(FilterPortNumber pingPortNumber,IInterfaceFactoryProvider factoryProvider) instead.")]
        public static PingInjection GetInstance(uint pingPortNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Wraps the raw port number in FilterPortNumber and delegates to the overload the
            // Obsolete message recommends.
            return GetInstance(new FilterPortNumber(pingPortNumber), factoryProvider);
        }

        public static PingInjection GetInstance(FilterPortNumber pingPortNumber, IInterfaceFactoryProvider factoryProvider)
        {            
            // The "as" cast yields null if the factory returns something other than a
            // PingInjection, and that null is passed on to the proxy wrapper.
            var baseObject = factoryProvider.InterfaceFactory.GetPingInjection(pingPortNumber) as PingInjection;

            // The direct cast on the proxy throws InvalidCastException unless the proxy is a
            // PingInjection.
            return (PingInjection)BaseObject.WrapBaseObjectInEventProxy<PingInjection>(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        public static PingInjection GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
        {           
            // Same pattern as the port overload, selecting the injection by test number.
            var baseObject = factoryProvider.InterfaceFactory.GetPingInjection(testNumber) as PingInjection;

            return (PingInjection)BaseObject.WrapBaseObjectInEventProxy<PingInjection>(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        public static PingInjection GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            // Same pattern with no filter, taking whatever the factory returns by default.
            var baseObject = factoryProvider.InterfaceFactory.GetPingInjection() as PingInjection;

            return (PingInjection)BaseObject.WrapBaseObjectInEventProxy<PingInjection>(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }


        #region Properties
        /// <summary>
        /// Each read queries the COM object again and each write is sent at once; nothing is stored
        /// here.
        /// </summary>
        public bool ActivationStatus
        {
            get
            {
                return this.comObject.ActivationStatus;
            }
            set
            {
                this.comObject.ActivationStatus = value;
            }
        }

        /// <summary>
        /// QuickPingStatus and QuickPingDestIp are separate COM members from ActivationStatus and
        /// DestinationIp; setting one pair does not change the other here.
        /// </summary>
        public bool QuickPingStatus
        {
            get
            {
                return this.comObject.QuickPingStatus;
            }
            set
            {
                this.comObject.QuickPingStatus = value;
            }
        }
     
        public bool ContinuousModeStatus
        {
            get
            {
                return this.comObject.ContinuousModeStatus;
            }
            set
            {
                this.comObject.ContinuousModeStatus = value;
            }
        }

        /// <summary>
        /// The string is passed through unparsed; address format is not checked in this layer.
        /// </summary>
        public string DestinationIp
        {
            get
            {
                return this.comObject.DestinationIp;
            }
            set
            {
                this.comObject.DestinationIp = value;
            }
        }

        public string QuickPingDestIp
        {
            get
            {
                return this.comObject.QuickPingDestIp;
            }
            set
            {
                this.comObject.QuickPingDestIp = value;
            }
        }

        /// <summary>
        /// The integer settings below are passed through unchanged; no range or unit checks happen
        /// in this class.
        /// </summary>
        public int Timeout
        {
            get
            {
                return this.comObject.Timeout;
            }
            set
            {
                this.comObject.Timeout = value;
            }
        }

        public int Ttl
        {
            get
            {
                return this.comObject.Ttl;
            }
            set
            {
                this.comObject.Ttl = value;
            }
        }

        public int Tos
        {
            get
            {
                return this.comObject.Tos;
            }
            set
            {
                this.comObject.Tos = value;
            }
        }

        public int AttemptCount
        {
            get
            {
                return this.comObject.AttemptCount;
            }
            set
            {
                this.comObject.AttemptCount = value;
            }
        }

        public int AttemptDelay
        {
            get
            {
                return this.comObject.AttemptDelay;
            }
            set
            {
                this.comObject.AttemptDelay = value;
            }
        }
     
        public int FrameSize
        {
            get
            {
                return this.comObject.FrameSize;
            }
            set
            {
                this.comObject.FrameSize = value;
            }
        }
     
        public int StreamIndex
        {
            get
            {
                return this.comObject.StreamIndex;
            }
            set
            {
                this.comObject.StreamIndex = value;
            }
        }

        /// <summary>
        /// Boolean passed through as is, like the other flags.
        /// </summary>
        public bool UsingInterface
        {
            get
            {
                return this.comObject.UsingInterface;
            }
            set
            {
                this.comObject.UsingInterface = value;
            }
        }

        /// <summary>
        /// Last pass-through setting; it follows the same read and write path as the others.
        /// </summary>
        public int FlowLabel
        {
            get
            {
                return this.comObject.FlowLabel;
            }
            set
            {
                this.comObject.FlowLabel = value;
            }
        }
        #endregion

    }
}
