/*
 * Wraps an IPayload COM object and exposes its repeated-byte value, reading and writing it
 * straight through.
 */
using System;
using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Instrument
{
    public class Payload : BaseObject, IPayload
    {
        private readonly IPayload comObject;

        #region Constructors

        /// <summary>
        /// The object is cast to IBaseObject for the base constructor and then to IPayload; either
        /// cast throws if unsupported.
        /// </summary>
        internal Payload(object comObject)
            : base((IBaseObject)comObject)
        {
            this.comObject = (IPayload)comObject;
        }

        internal Payload(IPayload comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        #endregion

        #region Public Properties

        public Int32 RepeatedByte
        {
            get
            {
                return this.comObject.RepeatedByte;
            }
            set
            {
                // Written as an Int32; no byte-range check is made here.
                this.comObject.RepeatedByte = value;
            }
        }

        #endregion
    }    
}
