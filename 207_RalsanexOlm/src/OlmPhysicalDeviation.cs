/*
 * Holds one deviation's loss, reflectance, previous-section loss and cumulative loss, each with an
 * error value and an accuracy, and carries them through two serialization paths. The
 * ISerializationInfo constructor and GetObjectData read and write one fixed set of keys. The
 * DataContract members, together with OnDeserializing, cover the data contract path. Clone copies
 * the object and then deep-copies the nested CultureDependentData, so the copies share no mutable
 * state. CultureDependentData turns the numeric values and their accuracies into strings and holds
 * four MeasureState values beside them.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Olm
{
    #region class OlmPhysicalDeviation
    /// <summary>
    /// Measured values start as NaN, while error and cumulative-loss values start as 0.0. Both
    /// deserialization paths keep these same defaults for anything they do not fill.
    /// </summary>
    [Serializable]
    [DataContract(Name = "OlmPhysicalDeviation")]
    public class OlmPhysicalDeviation : ICloneable, ISerializableInfo
    {
        #region Constructors and destructor
        /// <summary>
        /// Leaves every field at its initializer: NaN for loss, reflectance and previous-section
        /// loss, 0.0 for the errors and cumulative loss, and null for CultureDependent.
        /// </summary>
        public OlmPhysicalDeviation()
        { }

        [DebuggerNonUserCode]
		[CLSCompliant(false)]
        protected OlmPhysicalDeviation(ISerializationInfo info, StreamingContext context)
        {
            // Reads in a fixed order, and the first SerializationException stops the remaining
            // reads. For example, if "reflectanceError" is missing, loss, reflectance,
            // previous-section loss and the two errors before it are already set.
            // reflectanceError, cumulativeLoss, cumulativeLossError and all four accuracies then
            // keep their initializer values.
            try
            {
                loss = info.GetDouble("loss");
                reflectance = info.GetDouble("reflectance");
                previousFiberSectionLoss = info.GetDouble("previousFiberSectionLoss");

                lossError = info.GetDouble("lossError");
                previousFiberSectionLossError = info.GetDouble("previousFiberSectionLossError");
                reflectanceError = info.GetDouble("reflectanceError");
                cumulativeLoss = info.GetDouble("cumulativeLoss");
                cumulativeLossError = info.GetDouble("cumulativeLossError");

                // These keys match what GetObjectData writes, including the spellings
                // "previousFiberSectionlossAccuracy" and "cummulativeLossAccuracy". Renaming any
                // of them stops existing data from loading.
                lossAccuracy = (ValueAccuracy)info.GetValue("lossAccuracy", typeof(ValueAccuracy));
                reflectanceAccuracy = (ValueAccuracy)info.GetValue("reflectanceAccuracy", typeof(ValueAccuracy));
                previousFiberSectionlossAccuracy = (ValueAccuracy)info.GetValue("previousFiberSectionlossAccuracy", typeof(ValueAccuracy));
                cummulativeLossAccuracy = (ValueAccuracy)info.GetValue("cummulativeLossAccuracy", typeof(ValueAccuracy));
            }
            catch (SerializationException)
            { }
        }

		[CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // A null info is rejected before anything is written.
            if (info == null)
                throw new ArgumentNullException("info");

            // Writes the same twelve keys the serialization constructor reads. CultureDependent is
            // not written, so an object rebuilt through that constructor has a null
            // CultureDependent.
            info.AddValue("loss", loss);
            info.AddValue("reflectance", reflectance);
            info.AddValue("previousFiberSectionLoss", previousFiberSectionLoss);

            info.AddValue("lossError", lossError);
            info.AddValue("previousFiberSectionLossError", previousFiberSectionLossError);
            info.AddValue("reflectanceError", reflectanceError);
            info.AddValue("cumulativeLoss", cumulativeLoss);
            info.AddValue("cumulativeLossError", cumulativeLossError);

            info.AddValue("lossAccuracy", lossAccuracy);
            info.AddValue("reflectanceAccuracy", reflectanceAccuracy);
            info.AddValue("previousFiberSectionlossAccuracy", previousFiberSectionlossAccuracy);
            info.AddValue("cummulativeLossAccuracy", cummulativeLossAccuracy);
        }

        /// <summary>
        /// Formatter and data contract deserialization create the object without running field
        /// initializers. This method restores the NaN and 0.0 defaults, so members missing from the
        /// stream read as unset instead of 0.0. The accuracy fields and CultureDependent are not
        /// reset here.
        /// </summary>
        [OnDeserializing, EditorBrowsable(EditorBrowsableState.Never)]
        internal void OnDeserializing(StreamingContext context)
        {
            loss = Double.NaN;
            reflectance = Double.NaN;
            previousFiberSectionLoss = Double.NaN;

            lossError = 0.0;
            previousFiberSectionLossError = 0.0;
            reflectanceError = 0.0;
            cumulativeLoss = 0.0;
            cumulativeLossError = 0.0;
        }

        public virtual object Clone()
        {
            // MemberwiseClone copies every field shallowly, so CloneReferenceMembers must run
            // before the clone is returned to replace the shared CultureDependent reference.
            OlmPhysicalDeviation result = (OlmPhysicalDeviation)MemberwiseClone();
            result.CloneReferenceMembers();
            return result;
        }

        private void CloneCultureDependent()
        {
            // A null CultureDependent stays null in the clone.
            if (cultureDependent != null)
                cultureDependent = (CultureDependentData)cultureDependent.Clone();
        }

        /// <summary>
        /// Derived classes override this to copy their own reference fields. They keep the base
        /// call so CultureDependent is still copied.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            CloneCultureDependent();
        }
        #endregion Constructors and destructor

        #region Public properties

        /// <summary>
        /// Nothing in this class rebuilds it from the numeric properties. After Loss or another
        /// value changes, it keeps the strings it was built with.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(IsRequired = false)]
        public CultureDependentData CultureDependent
        {
            get { return cultureDependent; }
            set { cultureDependent = value; }
        }

        /// <summary>
        /// OptionalField lets formatter streams that lack this field still deserialize, leaving it
        /// at its default.
        /// </summary>
        [OptionalField] private CultureDependentData cultureDependent = null;  
        double loss = Double.NaN;
        double reflectance = Double.NaN;
        double previousFiberSectionLoss = Double.NaN;

        double lossError = 0.0;
        double previousFiberSectionLossError = 0.0;
        double reflectanceError = 0.0;
        double cumulativeLoss = 0.0;
        double cumulativeLossError = 0.0;

        /// <summary>
        /// Optional for the same reason, so older streams without accuracies still load.
        /// </summary>
        [OptionalField] ValueAccuracy lossAccuracy;
        [OptionalField] ValueAccuracy reflectanceAccuracy;
        [OptionalField] ValueAccuracy previousFiberSectionlossAccuracy;
        [OptionalField] ValueAccuracy cummulativeLossAccuracy;

        [Unit(Unit.dB)]
        [DataMemberAttribute(IsRequired = false)]
        public double Loss
        {
            get
            {
                return loss;   
            }
            set
            {
                loss = value;
            }
        }

        [Unit(Unit.dB)]
        [DataMemberAttribute(IsRequired = false)]
        public double Reflectance
        {
            get
            {
                return reflectance;
            }
            set
            {
                reflectance = value;
            }
        }

        /// <summary>
        /// Unlike Loss and Reflectance, it carries no Unit attribute.
        /// </summary>
        [DataMemberAttribute(IsRequired = false)]
        public double PreviousFiberSectionLoss
        {
            get
            {
                return previousFiberSectionLoss;
            }
            set
            {
                previousFiberSectionLoss = value;
            }
        }

        [DataMemberAttribute(IsRequired = false)]
        public ValueAccuracy LossAccuracy
        {
            get
            {
                return lossAccuracy;
            }
            set
            {
                lossAccuracy = value;
            }
        }

        /// <summary>
        /// Has no DataMember attribute, so the data contract path neither writes nor reads this
        /// accuracy. It travels only through GetObjectData, the serialization constructor and
        /// formatter field serialization.
        /// </summary>
        public ValueAccuracy ReflectanceAccuracy
        {
            get
            {
                return reflectanceAccuracy;
            }
            set
            {
                reflectanceAccuracy = value;
            }
        }

        /// <summary>
        /// Exposes previousFiberSectionlossAccuracy. Like ReflectanceAccuracy, it has no DataMember
        /// attribute.
        /// </summary>
        public ValueAccuracy PreviousSectionLossAccuracy
        {
            get
            {
                return previousFiberSectionlossAccuracy;
            }
            set
            {
                previousFiberSectionlossAccuracy = value;
            }
        }

        [Unit(Unit.dB)]
        [DataMemberAttribute(IsRequired = false)]
        public double LossError
        {
            get
            {
                return lossError;
            }
            set
            {
                lossError = value;
            }
        }

        [Unit(Unit.dB)]
        [DataMemberAttribute(IsRequired = false)]
        public double PreviousFiberSectionLossError
        {
            get
            {
                return previousFiberSectionLossError;
            }
            set
            {
                previousFiberSectionLossError = value;
            }
        }

        [Unit(Unit.dB)]
        [DataMemberAttribute(IsRequired = false)]
        public double ReflectanceError
        {
            get
            {
                return reflectanceError;
            }
            set
            {
                reflectanceError = value;
            }
        }

        [Unit(Unit.dB)]
        [DataMemberAttribute(IsRequired = false)]
        public double CumulativeLoss
        {
            get
            {
                return cumulativeLoss;
            }
            set
            {
                cumulativeLoss = value;
            }
        }

        [Unit(Unit.dB)]
        [DataMemberAttribute(IsRequired = false)]
        public double CumulativeLossError
        {
            get
            {
                return cumulativeLossError;
            }
            set
            {
                cumulativeLossError = value;
            }
        }

        /// <summary>
        /// Backed by cummulativeLossAccuracy, whose spelling is also its serialization key.
        /// </summary>
        [DataMemberAttribute(IsRequired = false)]
        public ValueAccuracy CumulativeLossAccuracy
        {
            get
            {
                return cummulativeLossAccuracy;
            }
            set
            {
                cummulativeLossAccuracy = value;
            }
        }
        #endregion Public properties

        #region Serialization helper class

        /// <summary>
        /// Text form of one OlmPhysicalDeviation, stored through that class's CultureDependent
        /// property.
        /// </summary>
        [Serializable]
        [XmlType(TypeName = "OlmPhysicalDeviationCultureDependentData")]
        [DataContract(Name = "OlmPhysicalDeviationCultureDependentData")]
        public class CultureDependentData : ICloneable
        {
            public CultureDependentData()
            { }

            /// <summary>
            /// Pairs each value with its matching accuracy and keeps the ToString text of an
            /// Otdr.Value.Loss or Reflectance. Previous-section loss uses
            /// PreviousSectionLossAccuracy and cumulative loss uses CumulativeLossAccuracy. A null
            /// obj leaves all four strings empty. The four MeasureState fields are never set here.
            /// </summary>
            public CultureDependentData(OlmPhysicalDeviation obj)
            {
                if (obj == null)
                    return;

                loss = new Otdr.Value.Loss(obj.Loss, obj.LossAccuracy).ToString();
                reflectance = new Otdr.Value.Reflectance(obj.Reflectance, obj.ReflectanceAccuracy).ToString();
                previousFiberSectionLoss = new Otdr.Value.Loss(obj.PreviousFiberSectionLoss, obj.PreviousSectionLossAccuracy).ToString();
                cumulativeLoss = new Otdr.Value.Loss(obj.CumulativeLoss, obj.CumulativeLossAccuracy).ToString();
            }

            public virtual object Clone()
            {
                // Strings are immutable, so sharing them does not link the copies.
                // CloneReferenceMembers is only a hook for derived types.
                CultureDependentData result = (CultureDependentData)MemberwiseClone();
                result.CloneReferenceMembers();
                return result;
            }

            protected virtual void CloneReferenceMembers()
            { }

            /// <summary>
            /// These start empty, but data contract deserialization skips initializers. A member
            /// missing from the stream can therefore leave a field null, and the getters turn that
            /// into String.Empty.
            /// </summary>
            private string loss = String.Empty;
            private string reflectance = String.Empty;
            private string previousFiberSectionLoss = String.Empty;
            private string cumulativeLoss = String.Empty;

            private MeasureState lossState;
            private MeasureState reflectanceState;
            private MeasureState previousFiberSectionLossState;
            private MeasureState cumulativeLossState;

            [DataMemberAttribute(IsRequired = false)]
            public string Loss
            {
                get
                {
                    return (loss == null) ? String.Empty : loss;
                }
                set
                {
                    // Both null and "" are stored as String.Empty, so setting null and then
                    // reading gives "".
                    loss = (String.IsNullOrEmpty(value)) ? String.Empty : value;
                }
            }

            [DataMemberAttribute(IsRequired = false)]
            public string Reflectance
            {
                get
                {
                    return (reflectance == null) ? String.Empty : reflectance;
                }
                set
                {
                    reflectance = (String.IsNullOrEmpty(value)) ? String.Empty : value;
                }
            }

            [DataMemberAttribute(IsRequired = false)]
            public string PreviousFiberSectionLoss
            {
                get
                {
                    return (previousFiberSectionLoss == null) ? String.Empty : previousFiberSectionLoss;
                }
                set
                {
                    previousFiberSectionLoss = (String.IsNullOrEmpty(value)) ? String.Empty : value;
                }
            }

            [DataMemberAttribute(IsRequired = false)]
            public string CumulativeLoss
            {
                get
                {
                    return (cumulativeLoss == null) ? String.Empty : cumulativeLoss;
                }
                set
                {
                    cumulativeLoss = (String.IsNullOrEmpty(value)) ? String.Empty : value;
                }
            }

            /// <summary>
            /// A plain pass-through. No code here derives it from the loss text or the numeric
            /// values.
            /// </summary>
            [DataMemberAttribute(IsRequired = false)]
            public MeasureState LossState
            {
                get
                {
                    return lossState;
                }
                set
                {
                    lossState = value;
                }
            }

            [DataMemberAttribute(IsRequired = false)]
            public MeasureState ReflectanceState
            {
                get
                {
                    return reflectanceState;
                }
                set { reflectanceState = value; }
            }

            [DataMemberAttribute(IsRequired = false)]
            public MeasureState PreviousFiberSectionLossState
            {
                get
                {
                    return previousFiberSectionLossState;
                }
                set { previousFiberSectionLossState = value; }
            }

            [DataMemberAttribute(IsRequired = false)]
            public MeasureState CumulativeLossState
            {
                get
                {
                    return cumulativeLossState;
                }
                set { cumulativeLossState = value; }
            }
        }
        #endregion Serialization helper class
    }
    #endregion class OlmPhysicalDeviation
}
