/*
 * Carries a string identifier and a Guid link, which is Guid.Empty unless one is given. It
 * serializes through ISerializationInfo under two keys. It also implements ISerializable by
 * wrapping the runtime SerializationInfo and forwarding to the same reader and writer. Clone
 * builds a new instance through the copy constructor.
 */
using System;
using Ralsanex.Fip.Serialization;
using System.Runtime.Serialization;
using System.Diagnostics;
using Ralsanex.Kernos;

namespace Ralsanex.Fip.Models
{
    [Serializable]
    public class MultiMeasureInfo : ISerializableInfo, ICloneable, ISerializable
    {
        #region Constants

        private const string IdentifierName = "id";
        private const string LinkName = "link";

        #endregion

        #region attributes

        private String _identifier;
        private Guid _link;

        #endregion

        #region Constructor
        public MultiMeasureInfo()
        { }

        /// <summary>
        /// Takes only an identifier and leaves the link at Guid.Empty.
        /// </summary>
        public MultiMeasureInfo(String identifier)
            : this(identifier, Guid.Empty)
        {

        }

        public MultiMeasureInfo(String identifier, Guid link)
        {
            _identifier = identifier;
            _link = link;
        }

        /// <summary>
        /// Constructor used for cloning.
        /// </summary>
        /// <param name="original"></param>
        protected MultiMeasureInfo(MultiMeasureInfo original)
        {
            // Strings are immutable and Guid is a value type, so the copy shares no mutable state
            // with the original.
            _identifier = original.Identifier;
            _link = original.Link;
        }

        /// <summary>
        /// Constructor used for deserialization.
        /// Creates the object from the content of info.
        /// </summary>
        /// <param name="info">The content of the object.</param>
        /// <param name="context">Description of the source and destination of the serialization.</param>
        protected MultiMeasureInfo(ISerializationInfo info, StreamingContext context)
        {
            // No exception is caught here, so a failing read of either key aborts the object.
            _identifier = info.GetString(IdentifierName);
            _link = info.Get<Guid>(LinkName);
        }

        #endregion

        #region Methods

        /// <summary>
        /// The debugger steps over this forwarding constructor, whose wrapper hands the runtime
        /// info to the ISerializationInfo constructor.
        /// </summary>
        [DebuggerNonUserCode]
        protected MultiMeasureInfo(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        /// <summary>
        /// Forwards the runtime info, wrapped, so both routes write the same two keys.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(new SerializationInfoWrapper(info), context);
        }

        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue(IdentifierName, _identifier);
            info.AddValue(LinkName, _link);
        }

        #endregion

        #region Properties
        public String Identifier
        {
            get
            {
                return _identifier;
            }
            set
            {
                _identifier = value;
            }
        }

        public Guid Link
        {
            get
            {
                return _link;
            }
            set
            {
                _link = value;
            }
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Returns an independent copy built by the copy constructor.
        /// </summary>
        public object Clone()
        {
            return new MultiMeasureInfo(this);
        }
        #endregion
    }
}
