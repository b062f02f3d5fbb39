/*
 * Wraps an instrument-side IPv6 header overhead setting behind IIpv6Overhead. The two internal
 * constructors keep a typed reference to the underlying object and pass it to BaseObject. Every
 * property forwards its get and set straight to that object, with no validation or caching.
 * Address strings, modes and numeric fields all pass through unchanged.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Instrument
{
    public class Ipv6Overhead : BaseObject, IIpv6Overhead
    {
        private readonly IIpv6Overhead comObject;

        /// <summary>
        /// An object that does not implement IIpv6Overhead throws InvalidCastException here, after
        /// BaseObject has already received it.
        /// </summary>
        internal Ipv6Overhead(object comObject)
                : base(comObject)
        {
            this.comObject = (IIpv6Overhead)comObject;
        }

        internal Ipv6Overhead(IIpv6Overhead comObject)
                : base(comObject)
        {
            this.comObject = comObject;
        }

        #region IIpv6Overhead Members

        /// <summary>
        /// The address mode and the address are separate properties, each written to the underlying
        /// object as soon as it is set, so setting both takes two independent calls.
        /// </summary>
        public EIpv6LinkLocalAddressMode SourceLinkLocalAddressMode
        {
            get
            {
                return comObject.SourceLinkLocalAddressMode;
            }
            set
            {
                comObject.SourceLinkLocalAddressMode = value;
            }
        }

        public string SourceLinkLocalAddress
        {
            get
            {
                return comObject.SourceLinkLocalAddress;
            }
            set
            {
                comObject.SourceLinkLocalAddress = value;
            }
        }

        public EIpv6GlobalAddressMode SourceGlobalAddressMode
        {
            get
            {
                return comObject.SourceGlobalAddressMode;
            }
            set
            {
                comObject.SourceGlobalAddressMode = value;
            }
        }

        public string SourceGlobalAddress
        {
            get
            {
                return comObject.SourceGlobalAddress;
            }
            set
            {
                comObject.SourceGlobalAddress = value;
            }
        }

        /// <summary>
        /// The prefix mask is carried as a string, not a number, and is forwarded unchanged.
        /// </summary>
        public string SourceGlobalPrefixMask
        {
            get
            {
                return comObject.SourceGlobalPrefixMask;
            }
            set
            {
                comObject.SourceGlobalPrefixMask = value;
            }
        }
            
        public string DestinationAddress
        {
            get
            {
                return comObject.DestinationAddress;
            }
            set
            {
                comObject.DestinationAddress = value;
            }
        }

        /// <summary>
        /// Global-to-local coupling is a plain flag forwarded to the underlying object; any effect
        /// it has on the addresses happens there, not in this class.
        /// </summary>
        public bool GlobalToLocalAddressCoupledStatus
        {
            get
            {
                return comObject.GlobalToLocalAddressCoupledStatus;
            }
            set
            {
                comObject.GlobalToLocalAddressCoupledStatus = value;
            }
        }

        public EIpv6DefaultGatewayAddressMode DefaultGatewayAddressMode
        {
            get
            {
                return comObject.DefaultGatewayAddressMode;
            }
            set
            {
                comObject.DefaultGatewayAddressMode = value;
            }
        }

        public string DefaultGatewayAddress
        {
            get
            {
                return comObject.DefaultGatewayAddress;
            }
            set
            {
                comObject.DefaultGatewayAddress = value;
            }
        }

        /// <summary>
        /// FlowLabel and HopLimit get no range check here; any int value is passed to the
        /// underlying object as given.
        /// </summary>
        public int FlowLabel
        {
            get
            {
                return comObject.FlowLabel;
            }
            set
            {
                comObject.FlowLabel = value;
            }
        }

        public int HopLimit
        {
            get
            {
                return comObject.HopLimit;
            }
            set
            {
                comObject.HopLimit = value;
            }
        }

        #endregion
    }
}
