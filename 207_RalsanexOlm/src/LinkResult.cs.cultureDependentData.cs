using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Ralsanex.Kernos;

using Ralsanex.Otdr.Value;

namespace Ralsanex.Olm {
    partial class LinkResult {
        /// <summary>
        /// Culture dependent data. 
        /// </summary>
        [Serializable]
        [XmlType(TypeName = "OlmLinkResultCultureDependentData")]
        [DataContractAttribute(Name = "OlmLinkResultCultureDependentData")]
        public class CultureDependentData: ICloneable {
            MeasureState lossState;
            MeasureState orlState;
            MeasureState averageSpliceLossState;

            MeasureState frontEndLossState;
            
            string testInjectionLoss = String.Empty;
            string loss = String.Empty;
            string orl = String.Empty;
            string averageSpliceLoss = String.Empty;
            string frontEndLoss = String.Empty;

            /// <summary>
            /// Initializes a new instance of the <see cref="CultureDependentData"/> class. 
            /// </summary>
            public CultureDependentData() {
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="CultureDependentData"/> class. 
            /// </summary>
            /// <param obj="obj">Obiect din care sa ia datele.</param>
            public CultureDependentData(LinkResult obj) {
                // Takes a snapshot of the values as text in the current culture; later changes to
                // the source object are not reflected here.
                testInjectionLoss = new Loss(obj.TestInjectionLoss, obj.TestInjectionLossAccuracy).ToString();
                loss = new Loss(obj.Loss, obj.LossAccuracy).ToString();
                orl = new Orl(obj.Orl, obj.OrlAccuracy).ToString();
                // Reads the source's private fields directly, which the nested class is allowed to
                // do, because these values have no accuracy-aware property here.
                averageSpliceLoss = new Loss(obj.averageSpliceLoss, obj.averageSpliceLossAccuracy).ToString();
                // The front-end loss text is built from the cumulated loss and its accuracy.
                frontEndLoss = new Loss(obj.cumulatedLoss, obj.cumulatedLossAccuracy).ToString();
            }

            #region ICloneable membri

            /// <summary>
            /// Creeaza si returneaza o copie (independenta) a obiectului curent.
            /// </summary>
            /// <returns>Se va intoarce un obiect al exact acelasi tip ca sursa..</returns>
            public virtual object Clone() {
                // Every member is a string or an enum, so the memberwise copy is already
                // independent of the original.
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

            /// <summary>
            /// Testinjection loss.
            /// </summary>
            [DataMember(IsRequired = false)]
            public string TestInjectionLoss {
                get {
                    // Never returns null, even when a serializer leaves the field null because the
                    // member was absent.
                    return (testInjectionLoss ?? String.Empty);
                }
                set {
                    // A null assignment is stored as an empty string, so the getter and the stored
                    // field agree.
                    if (String.IsNullOrEmpty(value))
                        testInjectionLoss = String.Empty;
                    else
                        testInjectionLoss = value;
                }
            }

            /// <summary>
            /// Loss.
            /// </summary>
            [DataMember(IsRequired = false)]
            public string Loss {
                get {
                    return (loss ?? String.Empty);
                }
                set {
                    if (String.IsNullOrEmpty(value))
                        loss = String.Empty;
                    else
                        loss = value;
                }
            }

            /// <summary>
            /// Orl.
            /// </summary>
            [DataMember(IsRequired = false)]
            public string Orl {
                get {
                    return (orl ?? String.Empty);
                }
                set {
                    if (String.IsNullOrEmpty(value))
                        orl = String.Empty;
                    else
                        orl = value;
                }
            }

            /// <summary>
            /// AverageSpliceLoss.
            /// </summary>
            [DataMember(IsRequired = false)]
            public string AverageSpliceLoss {
                get {
                    return (averageSpliceLoss ?? String.Empty);
                }
                set {
                    if (String.IsNullOrEmpty(value))
                        averageSpliceLoss = String.Empty;
                    else
                        averageSpliceLoss = value;
                }
            }

            [DataMember(IsRequired = false)]
            public string FrontEndLoss {
                get {
                    return (frontEndLoss ?? String.Empty);
                }
                set {
                    if (String.IsNullOrEmpty(value))
                        frontEndLoss = String.Empty;
                    else
                        frontEndLoss = value;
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

            /// <summary>
            /// Orl state.
            /// </summary>
            [DataMember(IsRequired = false)]
            public MeasureState OrlState {
                get {
                    return orlState;
                }
                set {
                    orlState = value;
                }
            }

            /// <summary>
            /// Average splice loss state.
            /// </summary>
            [DataMember(IsRequired = false)]
            public MeasureState AverageSpliceLossState {
                get {
                    return averageSpliceLossState;
                }
                set {
                    averageSpliceLossState = value;
                }
            }

	
            /// <summary>
            /// Front end loss state.
            /// </summary>
            [DataMember(IsRequired = false)]
            public MeasureState FrontEndLossState {
                get {
                    return frontEndLossState;
                }
                set {
                    frontEndLossState = value;
                }
            }
        }

        /// <summary>
        /// Encapsuleaza intregul set de date privitor la CultureDependentData. 
        /// </summary>
        [OptionalField]
        CultureDependentData cultureDependent;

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
    }
}
