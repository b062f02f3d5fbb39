using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Instrument
{
    /// <summary>
    /// Event arguments when the source is enabled changed.
    /// </summary>
    [Serializable]
    [SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable", Justification = "Custom serialization is implemented through ISerializable")]
    public class SourceModeChangedEventArgs : EventArgs, ISerializable, ISerializableInfo
    {
        // whether enabled
        private bool enabled;

        #region Serialization

        /// <summary>
        /// Protected, so derived event argument types can chain to it; it routes through the
        /// wrapper constructor.
        /// </summary>
        protected SourceModeChangedEventArgs(SerializationInfo info, StreamingContext context)
             : this(new SerializationInfoWrapper(info), context)
        {
        }

        /// <summary>
        /// Virtual, so subclasses can add their own values and then call this.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(new SerializationInfoWrapper(info), context);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs the SourceModeChangedEventArgs.
        /// </summary>
        /// <param name="enabled">True if the source is enabled, else false.</param>
        public SourceModeChangedEventArgs(bool enabled)
        {
            this.enabled = enabled;
        }

        // constructor for serialization
        [CLSCompliant(false)]
        protected SourceModeChangedEventArgs(ISerializationInfo info, StreamingContext context)
        {
            // Only the flag is stored; nothing from the EventArgs base is serialized.
            enabled = info.GetBoolean("enabled");
        }

        // method for serialization
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue("enabled", enabled);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets whether the source is enabled.
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
        }

        #endregion
    }
}
