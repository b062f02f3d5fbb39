/*
 * Models a defect imperfection that adds a diameter to the Imperfection base. The copy constructor
 * and Clone extend the base copy with the diameter. Serialization writes the base fields first and
 * then the diameter under the key di.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

using Ralsanex.Fip.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Fip.Models
{
    [Serializable]
    public class Defect : Imperfection, ISerializable
    {
        private double _diameter;

        public double Diameter
        {
            get
            {
                return _diameter;
            }
            set
            {
                _diameter = value;
            }
        }

        public Defect()
            : base()
        {
        }

        /// <summary>
        /// Base fields come from the base copy constructor; only the diameter is copied here.
        /// </summary>
        protected Defect(Defect original)
            : base(original)
        {
            _diameter = original.Diameter;
        }

        [SuppressMessage("Gendarme.Rules.Exceptions", "DoNotSwallowErrorsCatchingNonSpecificExceptionsRule")]
        [SuppressMessage("Gendarme.Rules.Serialization", "SerializableTypesShouldCallBaseClassGetObjectDataRule")]
        protected Defect(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            _diameter = info.GetDouble("di");
        }

        [SuppressMessage("Gendarme.Rules.Serialization", "SerializableTypesShouldCallBaseClassGetObjectDataRule")]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("di", _diameter);
        }

        /// <summary>
        /// Overrides the base Clone so a cloned Defect keeps its type and diameter.
        /// CriterionAnalysisResults relies on this when it casts clones back to T.
        /// </summary>
        public override object Clone()
        {
            return new Defect(this);
        }

        [SuppressMessage("Gendarme.Rules.Serialization", "SerializableTypesShouldCallBaseClassGetObjectDataRule")]
        [DebuggerNonUserCode]
        protected Defect(SerializationInfo info, StreamingContext context) : this(new SerializationInfoWrapper(info), context)
        {
        }

        [SuppressMessage("Gendarme.Rules.Security", "LinkDemandOrInheritanceDemandSecurityRule")]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(new SerializationInfoWrapper(info), context);
        }
    }
}
