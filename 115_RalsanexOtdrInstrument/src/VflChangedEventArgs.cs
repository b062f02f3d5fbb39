using System;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Instrument
{
    /// <summary>
    /// Event arguments when the visual fault locator is enabled/disabled.
    /// </summary>
    [Serializable]
    [SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable", Justification = "Custom serialization is implemented through ISerializable")]
    public class VflChangedEventArgs : EventArgs, ISerializable, ISerializableInfo
    {
        // whether enabled
        private bool enabled;

        #region Serialization

        /// <summary>
        /// Same serialization pattern as SourceModeChangedEventArgs: a protected constructor that
        /// forwards through the wrapper.
        /// </summary>
        protected VflChangedEventArgs(SerializationInfo info, StreamingContext context)
             : this(new SerializationInfoWrapper(info), context)
        {
        }

        /// <summary>
        /// Virtual, so derived types can add their own values.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(new SerializationInfoWrapper(info), context);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs the VflChangedEventArgs.
        /// </summary>
        /// <param name="enabled">True if the visual fault locator is enabled, else false.</param>
        public VflChangedEventArgs(bool enabled)
        {
            this.enabled = enabled;
        }

        // constructor for serialization
        [CLSCompliant(false)]
        protected VflChangedEventArgs(ISerializationInfo info, StreamingContext context)
        {
            // The only state restored is the enabled flag.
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
        /// Gets whether the visual fault locator is enabled.
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
        }

        #endregion
    }
}
