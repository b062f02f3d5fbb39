/*
 * Holds the connector type, connector subtype, fiber type, cladding size and tip that describe an
 * analysis setup, and round-trips them through serialization. Values come from fixed defaults,
 * from a copy of another instance, or from short keys read back from serialized data.
 * GetObjectData writes those same keys, so the reading and writing sides must stay in step. The
 * framework SerializationInfo entry points wrap the info and forward to the ISerializationInfo
 * versions, so one key set serves both.
 */
#region Using directives

using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Security;
using Ralsanex.Fip.Images;
using Ralsanex.Fip.Models;
using Ralsanex.Fip.Serialization;
using Ralsanex.Fip.Strings;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Helpers;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Serialization;

#endregion

namespace Ralsanex.Fip.Models
{
    /// <summary>
    /// Analysis setup class for the first system.
    /// </summary>
    [Serializable]
    public class AnalysisSetupBase : ISerializableInfo, ICloneable, ISerializable
    {
        #region Public properties

        /// <inheritdoc />
        public ConnectorType ConnectorType
        {
            get { return _connectorType; }
            set { _connectorType = value; }
        }

        /// <inheritdoc />
        public ConnectorSubType ConnectorSubType
        {
            get { return _connectorSubType; }
            set { _connectorSubType = value; }
        }

        /// <inheritdoc />
        public FiberType FiberType
        {
            get { return _fiberType; }
            set { _fiberType = value; }
        }

        /// <inheritdoc />
        public Int32 CladdingSize
        {
            get { return _claddingSize; }
            set { _claddingSize = value; }
        }

        /// <inheritdoc />
        public Tip Tip
        {
            get { return _tip; }
            set { _tip = value; }
        }

        #endregion

        #region Constructors/deserializers/destructor

        /// <summary>
        /// Initializes a new instance of the AnalysisSetupBase class with a default setup.
        /// </summary>
        public AnalysisSetupBase()
        {
            // These defaults match the fallbacks used for missing cladding size and tip keys
            // during deserialization.
            _connectorType = ConnectorType.SingleFiber;
            _connectorSubType = ConnectorSubType.MpoMtp;
            _fiberType = FiberType.SingleMode;
            _claddingSize = 125;
            _tip = Tip.DEFAULT_TIP;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="original"></param>
        protected AnalysisSetupBase(AnalysisSetupBase original)
        {
            _connectorType = original.ConnectorType;
            _connectorSubType = original.ConnectorSubType;
            _fiberType = original.FiberType;
            _claddingSize = original.CladdingSize;
            _tip = original.Tip;
        }

        /// <summary>
        /// Protected constructor used for deserialization.
        /// </summary>
        protected AnalysisSetupBase(ISerializationInfo info, StreamingContext context)
        {
            // The ConnectorType, FiberType and ConnectorSubType fallbacks read the properties,
            // which still hold the zero enum value because this constructor does not chain to the
            // parameterless one. So a missing key gives the enum's zero member, not SingleFiber,
            // SingleMode or MpoMtp.
            _connectorType = info.TryGet<ConnectorType>("ConTyp", ConnectorType);
            _fiberType = info.TryGet<FiberType>("FibTyp", FiberType);
            _claddingSize = info.TryGet<Int32>("CldSz", 125);
            _connectorSubType = info.TryGet<ConnectorSubType>("SubTyp", ConnectorSubType);
            _tip = info.TryGet<Tip>("Tip", Tip.DEFAULT_TIP);
        }

        #endregion

        #region Serialization/deserialization/cloning methods

        /// <inheritdoc />
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // Key names must match those read by the deserialization constructor; renaming one
            // makes stored values fall back to defaults.
            info.AddValue("ConTyp", _connectorType);
            info.AddValue("FibTyp", _fiberType);
            info.AddValue("CldSz", _claddingSize);
            info.AddValue("SubTyp", _connectorSubType);
            info.AddValue("Tip", _tip);
        }

        /// <inheritdoc />
        public virtual Object Clone()
        {
            // Derived types need their own override, or cloning them yields a plain
            // AnalysisSetupBase.
            return new AnalysisSetupBase(this);
        }

        /// <summary>
        /// Wrapping the framework info lets the ISerializationInfo constructor handle both
        /// deserialization paths.
        /// </summary>
        [DebuggerNonUserCodeAttribute]
        protected AnalysisSetupBase(SerializationInfo info, StreamingContext context) : this((ISerializationInfo)new SerializationInfoWrapper(info), context) { }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Overriding the ISerializationInfo overload is enough to change both serialization
            // paths.
            GetObjectData(new SerializationInfoWrapper(info), context);
        }

        #endregion

        #region Fields


        private ConnectorType _connectorType;

        private ConnectorSubType _connectorSubType;

        private FiberType _fiberType;

        /// <summary>
        /// No range check is made; 125 is used when nothing else sets it.
        /// </summary>
        private Int32 _claddingSize;

        private Tip _tip;

        #endregion
    }
}
