/*
 * Represents a manual optical return loss measurement that adds result, threshold and acquisition
 * data to ManualMeasurement. The configuration setter stores the manual configuration and keeps
 * only the LinkOrl thresholds from it, and the getter rebuilds a configuration with those
 * thresholds put back in. Serialization stores the base data first and then four keys, and the
 * deserialization constructor reads them back in the same order and forces MeasureType to ORL.
 * CloneReferenceMembers makes deep copies of every non-null reference field.
 */
namespace Ralsanex.Oltsx
{
    using System;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Umm;
    using Ralsanex.Oltsx.Thresholds;

    /// <summary>
    /// The OLTS Optical Loss Test Set features more than one simple measurements.
    /// This class encapsulates a manual 'Optical Return Loss' measurement.
    /// </summary>
    [Serializable]
    public class OrlManualMeasurement : ManualMeasurement, ISerializablePreview
    {
        // Configuration and threshold related.
        private OltsThresholds oltsThresholds;
        // Result related.
        private ResultsCollection results = new ResultsCollection();
        [ System.Runtime.Serialization.OptionalField ]
        private Acquisition   orlAcquisition;
        [ System.Runtime.Serialization.OptionalField ]
        private Acquisition   orlReferenceAcquisition;

        public OrlManualMeasurement()
        {
        }

        /// <summary>
        /// Stamps the measurement with the current UTC time and marks it as ORL. Because the
        /// configuration goes through the OrlTestConfiguration setter, its null check and threshold
        /// filtering apply here too.
        /// </summary>
        public OrlManualMeasurement(OltsTestConfiguration config)
        {
            this.DateTime = System.DateTime.UtcNow;

            this.OrlTestConfiguration = config;
            this.CableInformation = new CableInformation();
            this.FiberInformation = new FiberInformation();
            this.MeasureType = Umm.MeasureType.ORL;
        }

        [CLSCompliant(false)]
        protected OrlManualMeasurement(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // The reads run in order, and a SerializationException skips all of the ones that
            // follow. So MeasureType is set to ORL here only if both results and thresholds were
            // read, and the acquisitions stay null after any earlier failure.
            try
            {
                this.results = (ResultsCollection)info.GetValue("results", typeof(ResultsCollection));
                this.oltsThresholds = (OltsThresholds)info.GetValue("oltsThresholds", typeof(OltsThresholds));
                this.MeasureType = Umm.MeasureType.ORL;
                this.orlAcquisition = (Acquisition)info.GetValue("orlAcquisition", typeof(Acquisition));
                this.orlReferenceAcquisition = (Acquisition)info.GetValue("orlReferenceAcquisition", typeof(Acquisition));
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                // Handle Salor Pro projects where this type was serialized with fields of type string.
            }
        }
        #region IXmlPersistable

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The base data goes first, and these four keys match the ones the deserialization
            // constructor reads.
            base.GetObjectData(info, context);
            info.AddValue("results", this.results);
            info.AddValue("oltsThresholds", this.oltsThresholds);
            info.AddValue("orlAcquisition", this.orlAcquisition);
            info.AddValue("orlReferenceAcquisition", this.orlReferenceAcquisition);
        }

        #endregion IXmlPersistable

        #region ICloneable members

        /// <summary>
        /// After the base copies its members, each non-null reference field is replaced with its
        /// own clone, so a cloned measurement shares no results, thresholds or acquisitions with
        /// its source.
        /// </summary>
        protected override void CloneReferenceMembers()
        {
            base.CloneReferenceMembers();
            if (this.results != null)
            {
                this.results = (ResultsCollection)this.results.Clone();
            }
            if (this.oltsThresholds != null)
            {
                this.oltsThresholds = (OltsThresholds)this.oltsThresholds.Clone();
            }
            if (this.orlAcquisition != null)
            {
                this.orlAcquisition = (Acquisition)this.orlAcquisition.Clone();
            }
            if (this.orlReferenceAcquisition != null)
            {
                this.orlReferenceAcquisition = (Acquisition)this.orlReferenceAcquisition.Clone();
            }
        }

        #endregion ICloneable members

        #region Public properties

        public OltsTestConfiguration OrlTestConfiguration
        {
            get
            {
                // Rebuilds the configuration from the stored manual configuration on every read.
                // When ORL thresholds are held, the stored thresholds object itself is put in
                // ManualThresholds.
                OltsTestConfiguration config = this.CreateOltsTestConfigurationFromManualTestConfiguration();
                if (this.oltsThresholds != null)
                {
                    config.ManualThresholds = this.oltsThresholds;
                }
                return config;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(typeof(OltsTestConfiguration).Name);
                }
                this.manualTestConfiguration = new ManualTestConfiguration(value);
                // The thresholds object is created only once, using the key of the first
                // configuration it sees; later sets reuse that object and its key.
                if (this.oltsThresholds == null)
                {
                    this.oltsThresholds = new OltsThresholds(value.ManualThresholds.Key);
                }
                OltsThresholds source = value.ManualThresholds;
                // Clearing the stored values below would also empty the source when both are the
                // same object, so in that case the source is cloned first.
                if (object.ReferenceEquals(source, this.oltsThresholds))
                {
                    source = (OltsThresholds)source.Clone();
                }
                this.oltsThresholds.Values.Clear();
                int i;
                // Only LinkOrl values are copied. For example, a source holding three values, one
                // of kind LinkOrl, leaves exactly one entry.
                for (i = 0; i < source.Values.Count; i++)
                {
                    if (source.Values[i].Kind == ValueKind.LinkOrl)
                    {
                        this.oltsThresholds.Values.Add(source.Values[i]);
                    }
                }
            }
        }

        public ResultsCollection Results
        {
            get
            {
                return this.results;
            }

            // The setter accepts null, and CloneReferenceMembers then skips the field.
            set
            {
                this.results = value;
            }
        }

        public Acquisition OrlAcquisition
        {
            get
            {
                return this.orlAcquisition;
            }

            set
            {
                this.orlAcquisition = value;
            }
        }

        public Acquisition OrlReferenceAcquisition
        {
            get
            {
                return this.orlReferenceAcquisition;
            }

            set
            {
                this.orlReferenceAcquisition = value;
            }
        }
        #endregion Public properties
    }
}
