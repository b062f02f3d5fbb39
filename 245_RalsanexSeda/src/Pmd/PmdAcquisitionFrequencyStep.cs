using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Seda.Value;

namespace Ralsanex.Seda.Pmd
{
    /// <summary>
    /// A single POTDR acquisition at a given frequency.
    /// </summary>
    [Serializable]
    public class PmdAcquisitionFrequencyStep : ICloneable
    {
        #region Members

        private double frequencyStep;

        private double coherentNoiseOffset;

        private double[] pmdCurve;

        private double[] relativeSigmaCurve;

        private double[] transmittanceDeltaCurve;

        private int numberOfSop;

        private double sourceStretch;

        private double pmdOffset;

        private int numberOfAverages;

        private double curveSmoothingBandwidth;

        private double usedPortionStart;

        private double usedPortionStop;

        private double pmdSaturationLevel;

        private double frequencyStart;

        private double frequencyStop;

        private double[] laserWidthCorrectionCurve;

        private SopAcquisitionCollection stretchedAcquisitions;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PmdAcquisitionFrequencyStep"/> class.
        /// </summary>
        public PmdAcquisitionFrequencyStep()
        {
            // Created here and guarded against null in the setter, so a constructed instance
            // always has a collection to add to.
            this.stretchedAcquisitions = new SopAcquisitionCollection();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public virtual object Clone()
        {
            // MemberwiseClone copies value fields and array/collection references alike, so the
            // copy would share curves with this instance until CloneReferenceMembers replaces
            // them.
            PmdAcquisitionFrequencyStep copy = (PmdAcquisitionFrequencyStep)this.MemberwiseClone();
            // Runs on the copy, so "this" inside CloneReferenceMembers is the new instance and the
            // original keeps its own arrays.
            copy.CloneReferenceMembers();
            return copy;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// When called by the <see cref="Clone"/> method, clones all
        /// reference members of the new instance.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            // Reference members
            if (this.pmdCurve != null)
            {
                // Array.Clone is shallow, which is enough for double elements: the copied curve is
                // fully independent of the source.
                this.pmdCurve = (double[])this.pmdCurve.Clone();
            }
            if (this.relativeSigmaCurve != null)
            {
                this.relativeSigmaCurve = (double[])this.relativeSigmaCurve.Clone();
            }
            if (this.transmittanceDeltaCurve != null)
            {
                this.transmittanceDeltaCurve = (double[])this.transmittanceDeltaCurve.Clone();
            }
            if (this.laserWidthCorrectionCurve != null)
            {
                this.laserWidthCorrectionCurve = (double[])this.laserWidthCorrectionCurve.Clone();
            }
            // Null curves stay null in the copy; only present members are duplicated.
            if (this.stretchedAcquisitions != null)
            {
                // The stretched acquisitions are cloned through the collection's own Clone, so how
                // deep the copy goes is decided by SopAcquisitionCollection.
                this.stretchedAcquisitions = (SopAcquisitionCollection)this.stretchedAcquisitions.Clone();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the frequency step.
        /// </summary>
        /// <value>The frequency step.</value>
        [Kernos.Unit(Kernos.Unit.Hz)]
        public double FrequencyStep
        {
            get { return this.frequencyStep; }
            set { this.frequencyStep = value; }
        }

        /// <summary>
        /// Gets or sets the coherent noise offset.
        /// </summary>
        /// <value>The coherent noise offset.</value>
        [Kernos.Unit(Kernos.Unit.s)]
        public double CoherentNoiseOffset
        {
            get { return this.coherentNoiseOffset; }
            set { this.coherentNoiseOffset = value; }
        }

        /// <summary>
        /// Gets or sets the PMD curve.
        /// </summary>
        /// <value>The PMD curve.</value>
        [Kernos.Unit(Kernos.Unit.s)]
        public double[] PmdCurve
        {
            get { return this.pmdCurve; }
            set { this.pmdCurve = value; }
        }

        /// <summary>
        /// Gets or sets the relative sigma curve.
        /// </summary>
        /// <value>The relative sigma curve.</value>
        [Kernos.Unit(Kernos.Unit.s)]
        public double[] RelativeSigmaCurve
        {
            get { return this.relativeSigmaCurve; }
            set { this.relativeSigmaCurve = value; }
        }

        /// <summary>
        /// Gets or sets the transmittance delta curve.
        /// </summary>
        /// <value>The transmittance delta curve.</value>
        [Kernos.Unit(Kernos.Unit.s)]
        public double[] TransmittanceDeltaCurve
        {
            get { return this.transmittanceDeltaCurve; }
            set { this.transmittanceDeltaCurve = value; }
        }

        /// <summary>
        /// Gets or sets the number of SOP used for the computation of current frequency step PMD curve.
        /// </summary>
        /// <value>The number of SOP.</value>
        /// <exception cref="System.ArgumentOutOfRangeException">Value is less than zero.</exception>
        public int NumberOfSop
        {
            get { return this.numberOfSop; }
            set
            {
                // Zero is accepted; only negative counts are rejected.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.numberOfSop = value;
            }
        }

        /// <summary>
        /// Gets or sets the source stretch.
        /// </summary>
        /// <value>The source stretch.</value>
        [Kernos.Unit(Kernos.Unit.Hz)]
        public double SourceStretch
        {
            get { return this.sourceStretch; }
            set { this.sourceStretch = value; }
        }

        /// <summary>
        /// Gets or sets the PMD offset.
        /// </summary>
        /// <value>The PMD offset.</value>
        [Kernos.Unit(Kernos.Unit.s)]
        public double PmdOffset
        {
            get { return this.pmdOffset; }
            set { this.pmdOffset = value; }
        }

        /// <summary>
        /// Gets or sets the number of averages [unit].
        /// </summary>
        /// <value>The number of averages [unit].</value>
        /// <exception cref="System.ArgumentOutOfRangeException">Value is less than zero.</exception>
        public int NumberOfAverages
        {
            get { return this.numberOfAverages; }
            set
            {
                // Zero is accepted; only negative counts are rejected.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.numberOfAverages = value;
            }
        }

        /// <summary>
        /// Gets or sets the curve smoothing bandwidth [hertz].
        /// </summary>
        /// <value>The curve smoothing bandwidth [hertz].</value>
        [Kernos.Unit(Kernos.Unit.Hz)]
        public double CurveSmoothingBandwidth
        {
            get { return this.curveSmoothingBandwidth; }
            set { this.curveSmoothingBandwidth = value; }
        }

        /// <summary>
        /// Gets or sets the used portion start [second].
        /// </summary>
        /// <value>The used portion start [second].</value>
        [Kernos.Unit(Kernos.Unit.s)]
        public double UsedPortionStart
        {
            get { return this.usedPortionStart; }
            set { this.usedPortionStart = value; }
        }

        /// <summary>
        /// Gets or sets the used portion stop [second].
        /// </summary>
        /// <value>The used portion stop [second].</value>
        [Kernos.Unit(Kernos.Unit.s)]
        public double UsedPortionStop
        {
            get { return this.usedPortionStop; }
            set { this.usedPortionStop = value; }
        }

        /// <summary>
        /// Gets or sets the PMD saturation level.
        /// </summary>
        /// <value>The PMD saturation level.</value>
        [Kernos.Unit(Kernos.Unit.s)]
        public double PmdSaturationLevel
        {
            get { return this.pmdSaturationLevel; }
            set { this.pmdSaturationLevel = value; }
        }

        /// <summary>
        /// Gets or sets the start frequency.
        /// </summary>
        /// <value>The start frequency.</value>
        [Kernos.Unit(Kernos.Unit.Hz)]
        public double FrequencyStart
        {
            get { return this.frequencyStart; }
            set { this.frequencyStart = value; }
        }

        /// <summary>
        /// Gets or sets the stop frequency.
        /// </summary>
        /// <value>The stop frequency.</value>
        [Kernos.Unit(Kernos.Unit.Hz)]
        public double FrequencyStop
        {
            get { return this.frequencyStop; }
            set { this.frequencyStop = value; }
        }

        /// <summary>
        /// Gets or sets the laser width correction curve.
        /// </summary>
        /// <value>The laser width correction curve.</value>
        [SuppressMessage("Microsoft.Design", "CA1819:PropertiesShouldNotReturnArrays")]
        [SuppressMessage("Microsoft.Security", "CA2105:ArrayFieldsShouldNotBeReadOnly")]
        public double[] LaserWidthCorrectionCurve
        {
            get { return this.laserWidthCorrectionCurve; }
            set { this.laserWidthCorrectionCurve = value; }
        }

        /// <summary>
        /// Gets or sets the stretched acquisitions.
        /// </summary>
        /// <value>The stretched acquisitions.</value>
        /// <exception cref="ArgumentNullException">value is a null reference (Nothing in Visual Basic).</exception>
        [SuppressMessage("Microsoft.Design", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
        public SopAcquisitionCollection StretchedAcquisitions
        {
            get { return this.stretchedAcquisitions; }
            set
            {
                // Null is refused so callers can enumerate the collection without a null check.
                if (value is null)
                {
                    throw new ArgumentNullException();
                }
                this.stretchedAcquisitions = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// A collection typically holding a single POTDR acquisition per frequency.
    /// </summary>
    [Serializable]
    public class PmdAcquisitionFrequencyStepCollection : Collection<PmdAcquisitionFrequencyStep>, ICloneable
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PmdAcquisitionFrequencyStepCollection"/> class.
        /// </summary>
        public PmdAcquisitionFrequencyStepCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PmdAcquisitionFrequencyStepCollection"/> class.
        /// </summary>
        public PmdAcquisitionFrequencyStepCollection(System.Collections.Generic.IList<PmdAcquisitionFrequencyStep> list) : base(list)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Ignored because inherits from ICloneable")]
        public virtual object Clone()
        {
            PmdAcquisitionFrequencyStepCollection copy = new PmdAcquisitionFrequencyStepCollection();
            // Entries are copied one by one in order, so the copy has the same count and indices
            // as the source.
            foreach (PmdAcquisitionFrequencyStep value in this.Items)
            {
                if (value != null)
                {
                    // Each step is deep-copied, so editing a step in the copy leaves the source
                    // collection untouched.
                    copy.Add((PmdAcquisitionFrequencyStep)value.Clone());
                }
                else
                {
                    // A null entry is kept as null rather than skipped, which preserves index
                    // positions.
                    copy.Add(value);
                }
            }
            return copy;
        }

        #endregion
    }
}
