/*
 * Holds the values of one measured OLM link (losses, ORL, wavelength, accuracies, profiles and a
 * deviation) as plain fields behind pass-through properties. It moves those values through two
 * serialization paths: key/value pairs written by GetObjectData and read back by the protected
 * constructor, and data contract members marked with DataMember. The measured values start as NaN,
 * and OnDeserializing restores NaN before a stream fills them. After deserialization,
 * OnDeserialized derives lossAccuracy from the underEstimatedLoss flag, which is the reverse of
 * what the LossAccuracy setter does. Clone copies the object memberwise and then swaps each
 * reference member for its own clone, so the copy shares no profile, deviation or culture data
 * with the source.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Olm {
    /// <summary>
    /// Rezultatul masurarii unei legaturi OLM.
    /// </summary>
    [Serializable]
    [DataContract(Name = "OlmLinkResult")]
    public partial class LinkResult: ICloneable, ISerializableInfo, IDeserializationCallback {
        /// <summary>
        /// Fields without an initializer start at 0, false or null. Apart from lossError and
        /// testInjectionLossError, which OnDeserializing sets back to 0, nothing resets them before
        /// a stream is read.
        /// </summary>
        double wavelength;
        bool underEstimatedLoss;
        double overviewLength;
        ValueAccuracy overviewLossAccuracy;
        /// <summary>
        /// OptionalField marks fields that a formatter stream may lack. In the key/value
        /// constructor, a missing key is handled differently and ends the reads, as described
        /// there.
        /// </summary>
        [OptionalField]
        ValueAccuracy lossAccuracy;
        [OptionalField]
        ValueAccuracy orlAccuracy;
        [OptionalField]
        ValueAccuracy testInjectionLossAccuracy;
        [OptionalField]
        double positionCompensationOffset;
        [OptionalField]
        double positionCompensationSlope;
        [OptionalField]
        OlmProfileSeries lossProfile;
        [OptionalField]
        OlmProfileSeries reflectanceProfile;
        [OptionalField]
        LinkResultDeviation deviation;
        [OptionalField]
        int lossAdvisorRating;
        [OptionalField]
        int orlAdvisorRating;
        [OptionalField]
        ValueAccuracy cumulatedLossAccuracy;
        [OptionalField]
        double testInjectionLossError;
        [OptionalField]
        double lossError;
        [OptionalField]
        ValueAccuracy averageSpliceLossAccuracy;

        /// <summary>
        /// The measured values start as NaN rather than 0, so an unset value differs from a real 0
        /// dB reading. OnDeserializing sets all eight of these back to NaN.
        /// </summary>
        double loss = Double.NaN;
        double orl = Double.NaN;
        double overviewLoss = Double.NaN;
        double propagationDelay = Double.NaN;
        [OptionalField]
        double testInjectionLoss = Double.NaN;
        [OptionalField]
        double cumulatedLoss = Double.NaN;
        [OptionalField]
        double cumulatedLossDistance = Double.NaN;
        [OptionalField]
        double averageSpliceLoss = Double.NaN;

        /// <summary>
        /// Leaves every field at its initializer: the eight measured values are NaN; accuracies,
        /// ratings, offsets and errors are zero; profiles, deviation and culture data are null.
        /// </summary>
        public LinkResult() {
        }

        /// <summary>
        /// Deserializare.
        /// </summary>
        /// <param obj="info">Obiectul de deserializare.</param>
        /// <param obj="context">Contextul streaming.</param>
        [CLSCompliant(false)]
        [DebuggerNonUserCode]
        protected LinkResult(ISerializationInfo info, StreamingContext context) {
            // A null info is rejected before any field is set.
            if (info == null)
                throw new ArgumentNullException("info");
            // Keys are read in the order GetObjectData writes them, all inside one try. If a read
            // throws SerializationException, it is swallowed and every later field keeps its
            // initial value. For example, a stream without the lossAccuracy key leaves
            // testInjectionLoss at NaN and both profiles null.
            try {
                loss = info.GetDouble("loss");
                orl = info.GetDouble("orl");
                wavelength = info.GetDouble("wavelength");
                underEstimatedLoss = info.GetBoolean("underEstimatedLoss");
                overviewLength = info.GetDouble("overviewLength");
                overviewLoss = info.GetDouble("overviewLoss");
                // Accuracies are stored as Int32 and cast back to ValueAccuracy; the cast accepts
                // any integer, even one with no named member.
                overviewLossAccuracy = (ValueAccuracy)info.GetInt32("overviewLossAccuracy");
                propagationDelay = info.GetDouble("propagationDelay");
                lossAccuracy = (ValueAccuracy)info.GetInt32("lossAccuracy");
                orlAccuracy = (ValueAccuracy)info.GetInt32("orlAccuracy");
                testInjectionLoss = info.GetDouble("testInjectionLoss");
                testInjectionLossAccuracy = (ValueAccuracy)info.GetInt32("testInjectionLossAccuracy");
                positionCompensationOffset = info.GetDouble("positionCompensationOffset");
                positionCompensationSlope = info.GetDouble("positionCompensationSlope");
                // Profiles and the deviation are read back as typed objects rather than
                // primitives.
                lossProfile = (OlmProfileSeries)info.GetValue("lossProfile", typeof(OlmProfileSeries));
                reflectanceProfile = (OlmProfileSeries)info.GetValue("reflectanceProfile", typeof(OlmProfileSeries));
                deviation = (LinkResultDeviation)info.GetValue("deviation", typeof(LinkResultDeviation));
                lossAdvisorRating = info.GetInt32("lossAdvisorRating");
                orlAdvisorRating = info.GetInt32("orlAdvisorRating");
                cumulatedLoss = info.GetDouble("cumulatedLoss");
                cumulatedLossDistance = info.GetDouble("cumulatedLossDistance");
                // Unlike the other accuracies, cumulatedLossAccuracy is read as a boxed
                // ValueAccuracy because GetObjectData writes it as an object. Both sides must use
                // the same form for this key to round-trip.
                cumulatedLossAccuracy = (ValueAccuracy)info.GetValue("cumulatedLossAccuracy", typeof(ValueAccuracy));
                lossError = info.GetDouble("lossError");
                testInjectionLossError = info.GetDouble("testInjectionLossError");
                averageSpliceLoss = info.GetDouble("averageSpliceLoss");
                averageSpliceLossAccuracy = (ValueAccuracy)info.GetInt32("averageSpliceLossAccuracy");
            } catch(SerializationException) {
            }
            // Runs the lossAccuracy fix-up even when the reads stopped early. It only changes a
            // default lossAccuracy, so running it again from the deserialization callbacks leaves
            // the result unchanged.
            OnDeserialized(context);
        }

        #region ISerializableInfo membri

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
            if (info == null)
                throw new ArgumentNullException("info");
            // Each key name must match the one the protected constructor reads. A new key needs a
            // matching read there, placed after the existing reads so that streams without it do
            // not cut the earlier reads short.
            info.AddValue("loss", loss);
            info.AddValue("orl", orl);
            info.AddValue("wavelength", wavelength);
            info.AddValue("underEstimatedLoss", underEstimatedLoss);
            info.AddValue("overviewLength", overviewLength);
            info.AddValue("overviewLoss", overviewLoss);
            // Enum accuracies are written as int, matching the GetInt32 reads in the constructor.
            info.AddValue("overviewLossAccuracy", (int)overviewLossAccuracy);
            info.AddValue("propagationDelay", propagationDelay);
            info.AddValue("lossAccuracy", (int)lossAccuracy);
            info.AddValue("orlAccuracy", (int)orlAccuracy);
            info.AddValue("testInjectionLoss", testInjectionLoss);
            info.AddValue("testInjectionLossAccuracy", (int)testInjectionLossAccuracy);
            info.AddValue("positionCompensationOffset", positionCompensationOffset);
            info.AddValue("positionCompensationSlope", positionCompensationSlope);
            info.AddValue("lossProfile", (object)lossProfile);
            info.AddValue("reflectanceProfile", (object)reflectanceProfile);
            info.AddValue("deviation", (object)deviation);
            info.AddValue("lossAdvisorRating", lossAdvisorRating);
            info.AddValue("orlAdvisorRating", orlAdvisorRating);
            info.AddValue("cumulatedLoss", cumulatedLoss);
            info.AddValue("cumulatedLossDistance", cumulatedLossDistance);
            info.AddValue("cumulatedLossAccuracy", (object)cumulatedLossAccuracy);
            info.AddValue("lossError", lossError);
            info.AddValue("testInjectionLossError", testInjectionLossError);
            info.AddValue("averageSpliceLoss", averageSpliceLoss);
            info.AddValue("averageSpliceLossAccuracy", (int)averageSpliceLossAccuracy);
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
            // Sets the measured values back to NaN, and the two error fields to 0, before a stream
            // fills them. An object created without running its constructor skips the field
            // initializers, which would leave the NaN fields at 0.
            loss = Double.NaN;
            orl = Double.NaN;
            overviewLoss = Double.NaN;
            propagationDelay = Double.NaN;
            testInjectionLoss = Double.NaN;
            cumulatedLoss = Double.NaN;
            cumulatedLossDistance = Double.NaN;
            lossError = 0;
            testInjectionLossError = 0;
            averageSpliceLoss = Double.NaN;
        }

        /// <summary>
        /// IDeserializationCallback entry point: runs the same fix-up with an empty context once
        /// the whole object graph has been deserialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender) {
            OnDeserialized(default(StreamingContext));
        }

        [OnDeserialized]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void OnDeserialized(StreamingContext context) {
            // Derives the accuracy from the flag only when no accuracy was set. If
            // underEstimatedLoss is true and lossAccuracy is at its default, lossAccuracy becomes
            // Low. With any other lossAccuracy, or a false flag, nothing changes.
            if (underEstimatedLoss && lossAccuracy == default(ValueAccuracy))
                lossAccuracy = ValueAccuracy.Low;
        }

        #endregion

        #region ICloneable membri

        /// <summary>
        /// Creeaza si returneaza o copie (independenta) a obiectului curent.
        /// </summary>
        /// <returns>Se va intoarce un obiect al exact acelasi tip ca sursa..</returns>
        public virtual object Clone() {
            // MemberwiseClone copies every field (value types by value, reference members as
            // shared references) and keeps the runtime type of a derived class.
            var ret = (LinkResult)MemberwiseClone();
            // Called on the copy rather than on this, so only the copy's references are replaced
            // with clones and the source keeps its own.
            ret.CloneReferenceMembers();
            return ret;
        }

        /// <summary>
        /// cultureDependent is declared in the other part of this partial class; a null one stays
        /// null in the copy.
        /// </summary>
        private void CloneCultureDependent() {
            if (cultureDependent != null)
                cultureDependent = (CultureDependentData)cultureDependent.Clone();
        }

        /// <summary>
        /// Face copii pentru membrii referinta ai acestui obiect pentru a deveni independent de original.
        /// Clase derivate vor trebui sa suprascrie aceasta metoda pentru curatenie.
        /// </summary>
        protected virtual void CloneReferenceMembers() {
            // Each reference member is cloned only when it is set. Derived classes that add
            // reference fields override this method and should call the base so these copies are
            // still made.
            CloneCultureDependent();
            if (lossProfile != null)
                lossProfile = (OlmProfileSeries)lossProfile.Clone();
            if (reflectanceProfile != null)
                reflectanceProfile = (OlmProfileSeries)reflectanceProfile.Clone();
            if (deviation != null)
                deviation = (LinkResultDeviation)deviation.Clone();
        }

        #endregion

        /// <summary>
        /// Plain pass-through with no validation, so NaN, negative or any other double is stored as
        /// given. Its Unit attribute records dB.
        /// </summary>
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
        /// Starts at 0 rather than NaN, and OnDeserializing also resets it to 0.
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

        [DataMember(IsRequired = false), Unit(Unit.dB)]
        public double Orl {
            get {
                return orl;
            }
            set {
                orl = value;
            }
        }

        /// <summary>
        /// Stored in metres, per its Unit attribute; Frequency is computed from this value.
        /// </summary>
        [DataMember(IsRequired = false), Unit(Unit.m)]
        public double Wavelength {
            get {
                return wavelength;
            }
            set {
                wavelength = value;
            }
        }

        /// <summary>
        /// Computed on each read from wavelength and never stored. XmlIgnore, together with having
        /// no DataMember, keeps it out of both XML and data contract output.
        /// </summary>
        [XmlIgnore, Unit(Unit.Hz)]
        public Frequency Frequency {
            get {
                return new Wavelength(wavelength).ToFrequency();
            }
        }

        /// <summary>
        /// Has no DataMember, so a data contract round trip restores it only through the
        /// LossAccuracy setter. Setting it here does not change lossAccuracy.
        /// </summary>
        public bool UnderEstimatedLoss {
            get {
                return underEstimatedLoss;
            }
            set {
                underEstimatedLoss = value;
            }
        }

        [DataMember(IsRequired = false), Unit(Unit.m)]
        public double OverviewLength {
            get {
                return overviewLength;
            }
            set {
                overviewLength = value;
            }
        }

        [DataMember(IsRequired = false), Unit(Unit.dB)]
        public double OverviewLoss {
            get {
                return overviewLoss;
            }
            set {
                overviewLoss = value;
            }
        }

        [DataMember(IsRequired = false)]
        public ValueAccuracy OverviewLossAccuracy {
            get {
                return overviewLossAccuracy;
            }
            set {
                overviewLossAccuracy = value;
            }
        }

        [DataMember(IsRequired = false), Unit(Unit.s)]
        public double PropagationDelay {
            get {
                return propagationDelay;
            }
            set {
                propagationDelay = value;
            }
        }

        [DataMember(IsRequired = false)]
        public ValueAccuracy LossAccuracy {
            get {
                return lossAccuracy;
            }
            set {
                lossAccuracy = value;
                // Keeps the flag in step with the accuracy: Low sets it true and every other value
                // sets it false. For example, setting Medium or High after Low clears a flag set
                // earlier.
                underEstimatedLoss = (value == ValueAccuracy.Low);
            }
        }

        [DataMember(IsRequired = false)]
        public ValueAccuracy OrlAccuracy {
            get {
                return orlAccuracy;
            }
            set {
                orlAccuracy = value;
            }
        }

        [DataMember(IsRequired = false), Unit(Unit.dB)]
        public double TestInjectionLoss {
            get {
                return testInjectionLoss;
            }
            set {
                testInjectionLoss = value;
            }
        }

        [DataMember(IsRequired = false), Unit(Unit.dB)]
        public double TestInjectionLossError {
            get {
                return testInjectionLossError;
            }
            set {
                testInjectionLossError = value;
            }
        }

        [DataMember(IsRequired = false)]
        public ValueAccuracy TestInjectionLossAccuracy {
            get {
                return testInjectionLossAccuracy;
            }
            set {
                testInjectionLossAccuracy = value;
            }
        }

        [DataMember(IsRequired = false), Unit(Unit.m)]
        public double PositionCompensationOffset {
            get {
                return positionCompensationOffset;
            }
            set {
                positionCompensationOffset = value;
            }
        }

        [DataMember(IsRequired = false)]
        public double PositionCompensationSlope {
            get {
                return positionCompensationSlope;
            }
            set {
                positionCompensationSlope = value;
            }
        }

        /// <summary>
        /// Stores the given reference without copying it; only Clone makes an independent profile.
        /// </summary>
        [DataMember(IsRequired = false)]
        public OlmProfileSeries LossProfile {
            get {
                return lossProfile;
            }
            set {
                lossProfile = value;
            }
        }

        [DataMember(IsRequired = false)]
        public OlmProfileSeries ReflectanceProfile {
            get {
                return reflectanceProfile;
            }
            set {
                reflectanceProfile = value;
            }
        }

        [DataMember(IsRequired = false)]
        public LinkResultDeviation Deviation {
            get {
                return deviation;
            }
            set {
                deviation = value;
            }
        }

        /// <summary>
        /// Advisor ratings are plain ints with no range check and default to 0.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int LossAdvisorRating {
            get {
                return lossAdvisorRating;
            }
            set {
                lossAdvisorRating = value;
            }
        }

        [DataMember(IsRequired = false)]
        public int OrlAdvisorRating {
            get {
                return orlAdvisorRating;
            }
            set {
                orlAdvisorRating = value;
            }
        }

        /// <summary>
        /// Has no Unit attribute, unlike Loss, and starts as NaN like the other measured values.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double CumulatedLoss {
            get {
                return cumulatedLoss;
            }
            set {
                cumulatedLoss = value;
            }
        }

        [DataMember(IsRequired = false)]
        public double CumulatedLossDistance {
            get {
                return cumulatedLossDistance;
            }
            set {
                cumulatedLossDistance = value;
            }
        }

        [DataMember(IsRequired = false)]
        public ValueAccuracy CumulatedLossAccuracy {
            get {
                return cumulatedLossAccuracy;
            }
            set {
                cumulatedLossAccuracy = value;
            }
        }

        [DataMember(IsRequired = false)]
        public double AverageSpliceLoss {
            get {
                return averageSpliceLoss;
            }
            set {
                averageSpliceLoss = value;
            }
        }

        /// <summary>
        /// Written as int and read with GetInt32 on the key/value path. On the data contract path
        /// it goes through this setter, which changes no other field.
        /// </summary>
        [DataMember(IsRequired = false)]
        public ValueAccuracy AverageSpliceLossAccuracy {
            get {
                return averageSpliceLossAccuracy;
            }
            set {
                averageSpliceLossAccuracy = value;
            }
        }
    }
}
