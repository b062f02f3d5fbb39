using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Otdr.Value;
using System.Diagnostics;

namespace Ralsanex.Olm {
    /// <include file='../Doc.xml' path='metadata/object[@name="olm.power"]/*'/>
    [Serializable]
    [DataContract(Name = "OlmLinkResultDeviation")]
    public partial class LinkResultDeviation:ICloneable, ISerializableInfo {
        /// <include file='../Doc.xml' path='articulations[@refId="CultureDependentData"]'/>
        [Serializable]
        [XmlType(TypeName = "OlmLinkResultDeviationCultureDependentData")]
        [DataContract(Name = "OlmLinkResultDeviationCultureDependentData")]
        public class CultureDependentData: ICloneable {
            MeasureState lossState;
            [OptionalField]
            MeasureState injectionLossState;

            string loss = string.Empty;

            /// <summary>
            /// Initializes a new instance of the <see cref="CultureDependentData"/> class. 
            /// </summary>
            public CultureDependentData() {
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="CultureDependentData"/> class. 
            /// </summary>
            /// <param obj="obj">Obiect din care sa ia datele.</param>
            public CultureDependentData(LinkResultDeviation obj) {
                // A null source leaves the loss text empty instead of throwing.
                if (obj != null) {
                    // Formats only the loss, without its accuracy; the injection loss gets no text
                    // here.
                    loss = new Loss(obj.Loss).ToString();
                }
            }

            #region ICloneable membri

            /// <summary>
            /// Creeaza si returneaza o copie (independenta) a obiectului curent.
            /// </summary>
            /// <returns>Se va intoarce un obiect al exact acelasi tip ca sursa..</returns>
            public virtual object Clone() {
                var ret = (CultureDependentData)MemberwiseClone();
                ret.CloneReferenceMembers();
                return ret;
            }

            /// <summary>
            /// Face copii pentru membrii referinta ai acestui obiect pentru a deveni independent de original.
            /// Clase derivate vor trebui sa suprascrie aceasta metoda pentru curatenie.
            /// </summary>
            protected virtual void CloneReferenceMembers() {
            }

            #endregion

            [DataMember(IsRequired = false)]
            public string Loss {
                get {
                    // Never returns null, even when a serializer left the field unset.
                    return (loss ?? string.Empty);
                }
                set {
                    // Null is normalised to an empty string on assignment.
                    loss = (string.IsNullOrEmpty(value) ? string.Empty : value);
                }
            }

            /// <summary>
            /// Loss state.
            /// </summary>
            [DataMember(IsRequired = false)]
            public MeasureState LossState {
                get {
                    return lossState;
                }
                set {
                    lossState = value;
                }
            }

            [DataMember(IsRequired = false)]
            public MeasureState InjectionLossState {
                get {
                    return injectionLossState;
                }
                set {
                    injectionLossState = value;
                }
            }
        }

        /// <summary>
        /// Encapsuleaza intregul set de date privitor la CultureDependentData. 
        /// </summary>
        [OptionalField]
        CultureDependentData cultureDependent;

        [OptionalField]
        ValueAccuracy lossAccuracy;
        [OptionalField]
        ValueAccuracy injectionAccuracy;
        /// <summary>
        /// Not optional, yet the deserialization constructor still tolerates it being missing,
        /// because it is read last.
        /// </summary>
        double lossError;

        /// <summary>
        /// Encapsuleaza intregul set de date privitor la CultureDependentData. 
        /// </summary>
        [DataMember(IsRequired = false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public CultureDependentData CultureDependent {
            get {
                return cultureDependent;
            }
            set {
                cultureDependent = value;
            }
        }

        /// <summary obj="Loss">Loss.</summary>
        double loss = Double.NaN;
        [OptionalField]
        double injectionLoss = Double.NaN;

        public LinkResultDeviation() {
        }

        /// <summary>
        /// Deserializare.
        /// </summary>
        /// <param obj="info">Obiectul de deserializare.</param>
        /// <param obj="context">Contextul streaming.</param>
        [CLSCompliant(false)]
        [DebuggerNonUserCode]
        protected LinkResultDeviation(ISerializationInfo info, StreamingContext context)
        {
            // There is no null check on info here, unlike the parent class, so a null info fails
            // inside the try on the first read.
            try {
                // Keys are read in the order they are written; apart from the optional injection
                // loss, the first missing key throws and ends the reads, leaving the remaining
                // fields at their initial values.
                loss = info.GetDouble("loss");
                try {
                    injectionLoss = info.GetDouble("injectionLoss");
                } catch(SerializationException) {
                }
                // Accuracies here are stored boxed as the enum type, not as integers as in
                // LinkResult, so the two formats cannot be mixed.
                lossAccuracy = (ValueAccuracy)info.GetValue("lossAccuracy", typeof(ValueAccuracy));
                injectionAccuracy = (ValueAccuracy)info.GetValue("injectionAccuracy", typeof(ValueAccuracy));
                lossError = info.GetDouble("lossError");
            } catch(SerializationException) {
            }
        }

        /// <include file='../Doc.xml' path='metadata/object[@name="olm.power"]/member[@name="absolepower"]/*'/>
        [DataMember(IsRequired = false), Unit(Unit.dB)]
        public double Loss {
            get {
                return loss;
            }
            set {
                loss = value;
            }
        }

        /// <summary>
        /// Loss error.
        /// </summary>
        [DataMember(IsRequired = false), Unit(Unit.dB)]
        public double LossError {
            get {
                return lossError;
            }
            set {
                lossError = value;
            }
        }

        /// <include file='../Doc.xml' path='metadata/object[@name="olm.power"]/member[@name="absolepower"]/*'/>
        [DataMember(IsRequired = false), Unit(Unit.dB)]
        public double InjectionLoss {
            get {
                return injectionLoss;
            }
            set {
                injectionLoss = value;
            }
        }

        [DataMember(IsRequired = false)]
        public ValueAccuracy LossAccuracy {
            get {
                return lossAccuracy;
            }
            set {
                lossAccuracy = value;
            }
        }

        [DataMember(IsRequired = false)]
        public ValueAccuracy InjectionAccuracy {
            get {
                return injectionAccuracy;
            }
            set {
                injectionAccuracy = value;
            }
        }


        #region ISerializableInfo membri

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
            if (info == null)
                throw new ArgumentNullException("info");
            info.AddValue("loss", loss);
            info.AddValue("injectionLoss", injectionLoss);
            info.AddValue("lossAccuracy", (object)lossAccuracy);
            info.AddValue("injectionAccuracy", (object)injectionAccuracy);
            info.AddValue("lossError", lossError);
        }

        #endregion

        #region Serializare

        /// <summary>
        /// Clean up inainte de deserializare. 
        /// </summary>
        /// <param obj="context">Contextul de deserializare.</param>
        [OnDeserializing]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void OnDeserializing(StreamingContext context) {
            // Restores the NaN markers that field initializers would set, because initializers do
            // not run during deserialization.
            loss = Double.NaN;
            injectionLoss = Double.NaN;
            lossError = 0;
        }

        #endregion

        #region ICloneable membri

        /// <summary>
        /// Creeaza si returneaza o copie (independenta) a obiectului curent.
        /// </summary>
        /// <returns>Se va intoarce un obiect al exact acelasi tip ca sursa..</returns>
        public virtual object Clone() {
            // MemberwiseClone keeps the runtime type of a derived class; only the
            // culture-dependent data then needs its own copy.
            var ret = (LinkResultDeviation)MemberwiseClone();
            ret.CloneReferenceMembers();
            return ret;
        }

        private void CloneCultureDependent() {
            if (cultureDependent != null)
                cultureDependent = (CultureDependentData)cultureDependent.Clone();
        }

        /// <summary>
        /// Face copii pentru membrii referinta ai acestui obiect pentru a deveni independent de original.
        /// Clase derivate vor trebui sa suprascrie aceasta metoda pentru curatenie.
        /// </summary>
        protected virtual void CloneReferenceMembers() {
            // The culture-dependent text is the only reference member, so copying it makes the
            // clone independent of the original.
            CloneCultureDependent();
        }

        #endregion
    }
}
