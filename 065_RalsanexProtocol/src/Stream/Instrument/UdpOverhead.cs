/*
 * Exposes the UDP source and destination ports of an instrument-side overhead object. Both
 * constructors keep a typed reference, and each property get or set forwards straight to it with
 * no range check.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Instrument
{
    public class UdpOverhead : BaseObject, IUdpOverhead
    {
        private readonly IUdpOverhead comObject;

        /// <summary>
        /// The cast to IUdpOverhead comes first, so construction throws InvalidCastException before
        /// BaseObject runs if the object lacks that interface.
        /// </summary>
        internal UdpOverhead(object comObject)
                : base((IBaseObject)(IUdpOverhead)comObject)
        {
            this.comObject = (IUdpOverhead)comObject;
        }

        internal UdpOverhead(IUdpOverhead comObject)
                : base(comObject)
        {
            this.comObject = comObject;
        }

        #region IUdpOverhead Members

        public int SourcePort
        {
            get
            {
                return comObject.SourcePort;
            }

            set
            {
                comObject.SourcePort = value;
            }
        }

        public int DestinationPort
        {
            get
            {
                return comObject.DestinationPort;
            }

            set
            {
                comObject.DestinationPort = value;
            }
        }

        #endregion
    }
}
