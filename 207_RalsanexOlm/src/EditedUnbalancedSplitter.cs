/*
 * Holds the editable figures of one unbalanced splitter: a name, an integer ratio, typical and
 * maximum losses for the tap and thru sides, and a maximum reflectance. GetObjectData writes these
 * values out and the protected constructor reads them back, both using the same seven key strings.
 * The DataMember properties expose the same state to data contract serialization. Clone gives an
 * independent copy because every field is a value type or an immutable string.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Olm {
    [Serializable]
    [DataContract(Name = "EditedUnbalancedSplitter")]
    public class EditedUnbalancedSplitter : ICloneable, ISerializableInfo {
        /// <summary>
        /// Starts as String.Empty on a new instance, but the deserialization constructor overwrites
        /// it with whatever GetString returns.
        /// </summary>
        private string name = String.Empty;
        private int splitterRatio;
        private double tapTypicalLoss;
        private double tapMaximumLoss;
        private double thruTypicalLoss;
        private double thruMaximumLoss;
        private double maximumReflectance;

        public EditedUnbalancedSplitter() {
        }

        /// <summary>
        /// Rebuilds an instance from the keys written by GetObjectData; a null info throws
        /// ArgumentNullException before any field is touched.
        /// </summary>
        [CLSCompliant(false)]
        [System.Diagnostics.DebuggerNonUserCode]
        protected EditedUnbalancedSplitter(ISerializationInfo info, StreamingContext context) {
            if (info == null) {
                throw new ArgumentNullException("info");
            }

            // Reads run in declaration order, so if a SerializationException is thrown midway,
            // fields read earlier keep their stored values, the rest stay at zero, and no error
            // reaches the caller.
            try {
                name = info.GetString("name");
                splitterRatio = info.GetInt32("splitterRatio");
                tapTypicalLoss = info.GetDouble("tapTypicalLoss");
                tapMaximumLoss = info.GetDouble("tapMaximumLoss");
                thruTypicalLoss = info.GetDouble("thruTypicalLoss");
                thruMaximumLoss = info.GetDouble("thruMaximumLoss");
                maximumReflectance = info.GetDouble("maximumReflectance");
            } catch (SerializationException) {
                // Happens if the user/developer changes the definition after serializing 
            }
        }

        /// <summary>
        /// Writes each field under the key the protected constructor reads back; renaming a key on
        /// only one side breaks that field's round trip.
        /// </summary>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
            if (info == null) {
                throw new ArgumentNullException("info");
            }

            // Casting to object makes overload resolution pick the object overload of AddValue for
            // the string.
            info.AddValue("name", (object)name);
            info.AddValue("splitterRatio", splitterRatio);
            info.AddValue("tapTypicalLoss", tapTypicalLoss);
            info.AddValue("tapMaximumLoss", tapMaximumLoss);
            info.AddValue("thruTypicalLoss", thruTypicalLoss);
            info.AddValue("thruMaximumLoss", thruMaximumLoss);
            info.AddValue("maximumReflectance", maximumReflectance);
        }

        /// <summary>
        /// MemberwiseClone copies all seven fields, and none hold mutable references, so later
        /// changes to the copy never reach the original.
        /// </summary>
        public virtual object Clone() {
            EditedUnbalancedSplitter clone = (EditedUnbalancedSplitter)MemberwiseClone();

            return clone;
        }

        [DataMember(IsRequired = false)]
        public string Name {
            get {
                // The field can be null after deserialization, so the getter maps null to
                // String.Empty and callers never see null.
                return name ?? String.Empty;
            }
            set {
                // Assigning null stores String.Empty instead.
                name = value ?? String.Empty;
            }
        }

        [DataMember(IsRequired = false)]
        public int SplitterRatio {
            get {
                return splitterRatio;
            }
            set {
                // There is no range check, so any int, including zero or negative, is stored as
                // given; the same holds for the loss and reflectance setters below.
                splitterRatio = value;
            }
        }

        [DataMember(IsRequired = false)]
        public double TapTypicalLoss {
            get {
                return tapTypicalLoss;
            }
            set {
                tapTypicalLoss = value;
            }
        }

        [DataMember(IsRequired = false)]
        public double TapMaximumLoss {
            get {
                return tapMaximumLoss;
            }
            set {
                tapMaximumLoss = value;
            }
        }

        [DataMember(IsRequired = false)]
        public double ThruTypicalLoss {
            get {
                return thruTypicalLoss;
            }
            set {
                thruTypicalLoss = value;
            }
        }

        [DataMember(IsRequired = false)]
        public double ThruMaximumLoss {
            get {
                return thruMaximumLoss;
            }
            set {
                thruMaximumLoss = value;
            }
        }

        [DataMember(IsRequired = false)]
        public double MaximumReflectance {
            // Stored and serialized as a plain double, with no unit conversion in this class.
            get {
                return maximumReflectance;
            }
            set {
                maximumReflectance = value;
            }
        }
    }
}
