/*
 * Holds one test fiber's calibration settings and state for an OLM catalog, and exposes them as
 * formatted text. Constructors or deserialization set the flags and the wrapped TestFiber. Type
 * and Calibrated are derived from those flags, the fiber's name and length, and the Diagnostics
 * collection. The formatted properties and methods all use the shared
 * OtdrFormatter.CurrentFormatter. The length properties first set its distance options from the
 * preferences service, so that service must be registered in Context before they are read.
 */
using System;
using System.Xml.Serialization;
using Ralsanex.Otdr;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Olm.Instrument;


namespace Ralsanex.Catalog.Olm.Models
{
    [Serializable()]
    [XmlType(TypeName = "OlmTestFiberCalibration")]
    [System.Runtime.Serialization.DataContract(Name = "OlmTestFiberCalibration")]
    public class OlmTestFiberCalibration : ICloneable, ISerializableInfo
    {

        #region Constructors

        /// <summary>
        /// Diagnostics stays null here and the read-only calibrationType keeps the enum's default
        /// value, so Calibrated is false whenever failOnDiagnostic is later set to true.
        /// </summary>
        public OlmTestFiberCalibration()
        {
            this.testFiber = new TestFiber();
        }

        public OlmTestFiberCalibration(TestFiber testFiber, CalibrationType calibrationType, bool failOnDiagnostic, bool enabled)
        {
            // Starts with an empty diagnostics collection. With failOnDiagnostic true, Calibrated
            // can then still succeed until reports are added.
            this.Diagnostics = new LinkReportCollection();

            // Assigns through the property so that a null argument becomes a new TestFiber instead
            // of a null field.
            this.TestFiber = testFiber;
            this.enabled = enabled;
            this.failOnDiagnostic = failOnDiagnostic;
            this.calibrationType = calibrationType;
        }

        public OlmTestFiberCalibration(TestFiber testFiber, CalibrationType calibrationType, bool failOnDiagnostic,
                                       bool enabled, bool required) : this(testFiber, calibrationType, failOnDiagnostic, enabled)
        {
            this.required = required;
        }

        /// <summary>
        /// Reads the same five keys that GetObjectData writes. calibrationType and Diagnostics are
        /// not stored, so they come back as the enum default and null.
        /// </summary>
        protected OlmTestFiberCalibration(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null) { throw new ArgumentNullException("info"); }

            // If one read throws SerializationException, the fields read before it keep their
            // values and the rest stay at their defaults. A missing testFiber is left null until
            // OnDeserialized runs.
            try
            {
                this.failOnDiagnostic = info.GetBoolean("failOnDiagnostic");
                this.enabled = info.GetBoolean("enabled");
                this.completed = info.GetBoolean("completed");
                this.required = info.GetBoolean("required");
                this.testFiber = (TestFiber)info.GetValue("testFiber", typeof(TestFiber));
            }
            catch (System.Runtime.Serialization.SerializationException)
            {}
        }

        #endregion


        #region Serialization

        /// <summary>
        /// The key strings must stay identical to those read by the protected constructor, or
        /// values are silently lost on load.
        /// </summary>
        public void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null){throw new ArgumentNullException("info");}

            info.AddValue("failOnDiagnostic", this.failOnDiagnostic);
            info.AddValue("enabled", this.enabled);
            info.AddValue("completed", this.completed);
            info.AddValue("required", this.required);
            info.AddValue("testFiber", this.testFiber);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.Serialization.OnDeserialized]
        private void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            // Restores the invariant that TestFiber is never null, which Type, Calibrated and the
            // formatters rely on.
            if (this.testFiber == null)
            {
                this.testFiber = new TestFiber();
            }
        }

        public virtual object Clone()
        {
            // MemberwiseClone copies every field, so the clone still shares TestFiber and the
            // Diagnostics collection with the original.
            OlmTestFiberCalibration clone = (OlmTestFiberCalibration)this.MemberwiseClone();
            // Called on the clone, so only the copy's testFiber reference is replaced. Diagnostics
            // remains the same collection object in both instances.
            clone.CloneReferenceMembers();

            return clone;
        }

        protected virtual void CloneReferenceMembers()
        {
            if (this.testFiber != null)
            {
                this.testFiber = (TestFiber)this.testFiber.Clone();
            }
        }

        #endregion


        #region Public methods

        /// <summary>
        /// Always forces enabled to true. Passing null diagnostics makes Calibrated false while
        /// newFailOnDiagnostic is true.
        /// </summary>
        public void InitializeOlmTestFiberCalibration(bool newFailOnDiagnostic, LinkReportCollection diagnostics, bool newCompleted)
        {
            this.failOnDiagnostic = newFailOnDiagnostic;
            this.enabled = true;
            this.completed = newCompleted;
            this.Diagnostics = diagnostics;
        }

        #endregion


        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public TestFiber TestFiber
        {
            get
            {
                return this.testFiber;
            }
            set
            {
                // A null value becomes a new TestFiber, so readers never see null through this
                // setter.
                this.testFiber = ((value == null) ? new TestFiber() : value);
            }
        }

        [XmlIgnore()]
        public CalibrationType Type
        {
            get
            {
                // An explicit type is returned as is. A fiber with no name also returns the stored
                // value, even if it is Unknown.
                if (!(this.calibrationType == CalibrationType.Unknown) || string.IsNullOrEmpty(this.TestFiber.Name))
                {
                    return this.calibrationType;
                }

                // Unknown type with a named fiber is inferred by name. For example, Name equal to
                // TestFiber.LaunchName gives LaunchFiber, and any other non-empty name gives
                // MandatoryFiber.
                if (this.TestFiber.Name == TestFiber.LaunchName)
                {
                    return CalibrationType.LaunchFiber;
                }
                else if (this.TestFiber.Name == TestFiber.ReceiveName)
                {
                    return CalibrationType.ReceiveFiber;
                }

                return CalibrationType.MandatoryFiber;
            }
        }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public bool FailOnDiagnostic
        {
            get
            {
                return this.failOnDiagnostic;
            }
            set
            {
                this.failOnDiagnostic = value;
            }
        }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public bool Completed
        {
            get
            {
                return this.completed;
            }
            set
            {
                this.completed = value;
            }
        }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public bool Required
        {
            get
            {
                return this.required;
            }
            set
            {
                this.required = value;
            }
        }

        [XmlIgnore()]
        public string DiagnosticMessage
        {
            get
            {
                // Always empty, whatever Diagnostics holds.
                return string.Empty;
            }
        }

        [XmlIgnore()]
        public bool Calibrated
        {
            get
            {
                // Diagnostics only count when failOnDiagnostic is true, and then the collection
                // must exist and be empty. The fiber length must also be a number other than zero
                // as judged by Mathematics.DoubleCompare. For example, failOnDiagnostic true with
                // one report and length 120 gives false.
                return (!this.failOnDiagnostic ||
                        (this.failOnDiagnostic && (this.Diagnostics != null && this.Diagnostics.Count == 0))) &&
                       !double.IsNaN(this.TestFiber.Length) && !Mathematics.DoubleCompare(this.TestFiber.Length, 0);
            }
        }

        [XmlIgnore()]
        public LinkReportCollection Diagnostics { get; private set; }

        [XmlIgnore()]
        public string FormattedLength
        {
            get
            {
                // These settings are written to the shared formatter and stay in effect for any
                // later caller of it.
                OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
                OtdrFormatter.CurrentFormatter.DistanceUnit = this.DistanceUnit;
                return OtdrFormatter.CurrentFormatter.FormatDistance(this.TestFiber.Length);
            }
        }

        [XmlIgnore()]
        public string FormattedLengthWithUnit
        {
            get
            {
                OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
                OtdrFormatter.CurrentFormatter.DistanceUnit = this.DistanceUnit;
                return OtdrFormatter.CurrentFormatter.FormatDistance(this.TestFiber.Length, true);
            }
        }

        [XmlIgnore()]
        public string FormattedMaximumLength
        {
            get
            {
                OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
                OtdrFormatter.CurrentFormatter.DistanceUnit = this.DistanceUnit;
                // A MaximumLength of 0 is treated as not set and passed to the formatter as NaN.
                return OtdrFormatter.CurrentFormatter.FormatDistance(this.TestFiber.MaximumLength != 0 ? this.TestFiber.MaximumLength : Double.NaN);
            }
        }

        [XmlIgnore()]
        public string FormattedMaximumLengthWithUnit
        {
            get
            {
                OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
                OtdrFormatter.CurrentFormatter.DistanceUnit = this.DistanceUnit;
                return OtdrFormatter.CurrentFormatter.FormatDistance(this.TestFiber.MaximumLength != 0 ? this.TestFiber.MaximumLength : Double.NaN, true);
            }
        }

        [XmlIgnore()]
        public Unit DistanceUnit
        {
            get
            {
                // Looked up on every read, so a change to the preferences shows up at once in all
                // the formatted length properties.
                return Context.Get<IOlmPreferencesService>().Preferences.DistanceUnit;
            }
        }

        #region " Network Management"
        #region Public Methods

        public string FormattedLoss(bool includeUnit)
        {
            // Uses the current formatter state without setting units. A missing WorstLoss is
            // passed as NaN.
            return OtdrFormatter.CurrentFormatter.FormatLoss((this.TestFiber.WorstLoss != null) ? this.TestFiber.WorstLoss.Loss : Double.NaN, includeUnit);
        }

        public string FormattedReflectance(bool includeUnit)
        {
            // A missing WorstReflectance is passed as NaN.
            return OtdrFormatter.CurrentFormatter.FormatReflectance((this.TestFiber.WorstReflectance != null) ? this.TestFiber.WorstReflectance.Reflectance : Double.NaN, false, includeUnit);
        }

        public string FormattedMaximumLoss(bool includeUnit)
        {
            // As with maximum length, 0 means no limit is set and is formatted as NaN.
            return OtdrFormatter.CurrentFormatter.FormatLoss(this.TestFiber.MaximumLoss != 0 ? this.TestFiber.MaximumLoss : Double.NaN, includeUnit);
        }

        public string FormattedMaximumReflectance(bool includeUnit)
        {
            // A MaximumReflectance of 0 is passed to the formatter as NaN.
            return OtdrFormatter.CurrentFormatter.FormatReflectance(this.TestFiber.MaximumReflectance != 0 ? this.TestFiber.MaximumReflectance : Double.NaN, false, includeUnit);
        }

        #endregion
        #endregion " Network Management"


        #region Variables

        /// <summary>
        /// Set only by the constructors that take a calibration type. Type falls back to name-based
        /// inference only when this is Unknown.
        /// </summary>
        private readonly CalibrationType      calibrationType;
        private TestFiber            testFiber;
        private bool                      failOnDiagnostic;
        private bool                      enabled;
        private bool                      completed;
        private bool                      required;

        #endregion
    }
}
