using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using MeasureValue = Ralsanex.Kernos.MeasureValue;

namespace Ralsanex.Seda.Pmd
{
    /// <summary>
    /// Defines all possible status for a POTDR section.
    /// </summary>
    /// <remarks>
    /// <para>
    /// A POTDR section status may take more than one all possible values at a time.
    /// As an example, a polarization measurement section might be both overranged and have a
    /// low signal to noise ratio, yielding an overall status of <see cref="PmdSectionStatus.OverRange"/> and
    /// <see cref="PmdSectionStatus.LowSnr"/>.
    /// </para>
    /// </remarks>
    [FlagsAttribute()]
    public enum PmdSectionStatus
    {
        /// <summary>
        /// No status.
        /// </summary>
        None = 0,

        /// <summary>
        /// The POTDR section's value is valid.
        /// </summary>
        Valid = 1 << 0,

        /// <summary>
        /// The POTDR section is underranged.
        /// </summary>
        UnderRange = 1 << 1,

        /// <summary>
        /// The POTDR section is overranged.
        /// </summary>
        OverRange = 1 << 2,

        /// <summary>
        /// The POTDR section's Signal to Noise Ratio is too low to achieve an acceptable uncertainty.
        /// </summary>
        LowSnr = 1 << 3,

        /// <summary>
        /// The POTDR section's depolarization is too high to provide an acceptable measuement.
        /// </summary>
        HighDepolarization = 1 << 4,

        /// <summary>
        /// The POTDR section is unstable.
        /// </summary>
        Unstable = 1 << 5
    }

    /// <summary>
    /// A POTDR section.
    /// </summary>
    [Serializable]
    public class PmdSection : ICloneable
    {
        #region Constants
        /// <summary>
        /// Maximum value in PmdSectionStatus enumeration.
        /// </summary>
        public static readonly int MaximumPmdSectionStatusValue = (int)PmdSectionStatus.Unstable;
        #endregion //Constants

        /// <summary>
        /// Gets or sets the status of the PMD section.
        /// </summary>
        /// <value>
        /// Statuses of the PMD section.
        /// This value can be any combination of the <see cref="PmdSectionStatus"/> enum.
        /// </value>
        public PmdSectionStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the status of the section itself.
        /// </summary>
        /// <value>
        /// Status of the section itself.
        /// This value should be multiple of <see cref="PmdSectionStatus"/> enum.
        /// </value>
        public PmdSectionStatus SectionStatus { get; set; }

        /// <summary>
        /// Returns the higher rank from status bits.
        /// </summary>
        /// <param name="status"> Status bits to respect.</param>
        /// <returns> Highest rank. </returns>
        public static PmdSectionStatus GetHighestRankStatus(PmdSectionStatus status)
        {
            // Keeps only the highest set flag. Example: OverRange | LowSnr = 4 + 8 = 12, rank 4,
            // result LowSnr (8).
            return GetStatus(GetStatusRank(status));
        }

        /// <summary>
        /// Gets the rank of the highest status bit.
        /// </summary>
        /// <param name="status">Status for wich rank is requested.</param> 
        /// <returns>Status in term of level (in term of count in 2 bits interval [0 - <see cref="PmdSection.MaximumPmdSectionStatusValue"/>] ).</returns>
        /// <remarks>
        /// Beware, <see cref="PmdSectionStatus.None"/> rank is 0.
        /// Valid status rank is 1.
        /// </remarks>
        public static int GetStatusRank(PmdSectionStatus status)
        {
            // Rank is the 1-based position of the highest set bit, floor(log2(status)) + 1.
            // Examples: None 0 gives 0, Valid 1 gives 1, 12 gives floor(3.58) + 1 = 4, Unstable 32
            // gives 6.
            return (status == 0) ? (int)status : (int)(Math.Floor(Math.Log((int)status) / Math.Log(2) + 1));
        }

        /// <summary>
        /// Gets the status corresponding to a rank.
        /// </summary>
        /// <param name="rank">Level of required status.</param> 
        /// <returns>One of <see cref="PmdSectionStatus"/> flags combinaison (in term of bits).</returns>
        /// <exception cref="System.ArgumentException"> When level is invalid.</exception>
        /// <remarks>
        /// Beware, <see cref="PmdSectionStatus.None"/> ramk is 0.
        /// Valid status rank is 1.
        /// </remarks>
        public static PmdSectionStatus GetStatus(int rank)
        {
            // The largest allowed rank is that of Unstable, 6; ranks above it or below zero throw.
            if (rank > GetStatusRank((PmdSectionStatus)MaximumPmdSectionStatusValue) || rank < 0)
            {
                throw new ArgumentException();
            }
            // Inverse of GetStatusRank for a single flag: rank r maps to 2^(r - 1), e.g. rank 4
            // gives 8 (LowSnr), and rank 0 maps to None.
            return (rank == 0) ? PmdSectionStatus.None : (PmdSectionStatus)Math.Pow(2, rank - 1) ;
        }

        /// <summary>
        /// Evaluates the validity of a section.
        /// </summary>
        /// <param name="status">Status of the section.</param> 
        /// <returns> True if status value is valid, False otherwise.</returns>
        /// <remarks> Status is in banded interval [0-1] </remarks>
        public static bool IsValid(PmdSectionStatus status)
        {
            // Relies on the flag values: only None (0) and Valid (1) pass, and any other bit makes
            // the value at least 2. Example: Valid | LowSnr = 9 is not valid.
            return status <= PmdSectionStatus.Valid;
        }

        #region Members

        private double cursorA;

        private int cursorAIndex;

        private double cursorB;
               
        private int cursorBIndex;


        private MeasureValue pmd;

        
        private MeasureValue cumulativeLevel;
        
        private MeasureValue coefficient;

        private double contribution;

        private bool enabled = true;

        
        private bool pmdValueChanged;

        private string comments = string.Empty;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PmdSection"/> class.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public PmdSection()
        {
            // The three measures are created here and their setters reject null, so they stay
            // non-null unless the object is built without this constructor.
            this.pmd = new MeasureValue();
            this.cumulativeLevel = new MeasureValue();
            this.coefficient = new MeasureValue();
            // A new section starts as Valid in Status while SectionStatus starts with no flag set.
            this.Status = PmdSectionStatus.Valid;
            this.SectionStatus = PmdSectionStatus.None;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public virtual object Clone()
        {
            // MemberwiseClone shares the MeasureValue references; CloneReferenceMembers on the
            // copy replaces them so edits do not reach the original.
            PmdSection copy = (PmdSection)this.MemberwiseClone();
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
            if (!(this.pmd is null))
            {
                // The null checks keep Clone from throwing on an instance whose measures were
                // never set.
                this.pmd = (MeasureValue)this.pmd.Clone();
            }
            if (!(this.cumulativeLevel is null))
            {
                this.cumulativeLevel = (MeasureValue)this.cumulativeLevel.Clone();
            }
            if (!(this.coefficient is null))
            {
                this.coefficient = (MeasureValue)this.coefficient.Clone();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the index of section beginning [meter].
        /// </summary>
        /// <value>The index of section beginning [meter].</value>
        [Kernos.Unit(Kernos.Unit.m)]
        public double CursorA
        {
            get { return this.cursorA; }
            set { this.cursorA = value; }
        }

        /// <summary>
        /// Gets or sets the index of section beginning.
        /// </summary>
        /// <value>The index of section beginning.</value>
        public int CursorAIndex
        {
            get { return this.cursorAIndex; }
            set { this.cursorAIndex = value; }
        }

        /// <summary>
        /// Gets or sets the index of section end [meter].
        /// </summary>
        /// <value>The index of section end [meter].</value>
        [Kernos.Unit(Kernos.Unit.m)]
        public double CursorB
        {
            get { return this.cursorB; }
            set { this.cursorB = value; }
        }

        /// <summary>
        /// Gets or sets the index of section end.
        /// </summary>
        /// <value>The index of section end.</value>
        public int CursorBIndex
        {
            get { return this.cursorBIndex; }
            set { this.cursorBIndex = value; }
        }

        /// <summary>
        /// Gets the length [meter].
        /// </summary>
        /// <value>The length [meter].</value>
        [Kernos.Unit(Kernos.Unit.m)]
        public double Length
        {
            // No ordering between the cursors is enforced, so the length is negative when CursorB
            // lies before CursorA.
            get { return this.CursorB - this.CursorA; }
        }

        /// <summary>
        /// Gets or sets the PMD of the section.
        /// </summary>
        /// <value>The PMD of the section.</value>
        [Kernos.Unit(Kernos.Unit.s)]
        public MeasureValue Pmd
        {
            get { return this.pmd; }
            set
            {
                if (value is null)
                {
                    throw new ArgumentNullException();
                }
                this.pmd = value;
            }
        }

        /// <summary>
        /// Gets or sets the compounded cumulative level of the section.
        /// </summary>
        /// <value>The compounded cumulative level of the section.</value>
        /// <exception cref="ArgumentNullException">value is a null reference (Nothing in Visual Basic).</exception>
        [Kernos.Unit(Kernos.Unit.s)]
        public MeasureValue CumulativeLevel
        {
            get { return this.cumulativeLevel; }
            set
            {
                if (value is null)
                {
                    throw new ArgumentNullException();
                }
                this.cumulativeLevel = value;
            }
        }

        /// <summary>
        /// Gets or sets the PMD coefficient of the section.
        /// </summary>
        /// <value>The PMD coefficient of the section.</value>
        /// <exception cref="ArgumentNullException">value is a null reference (Nothing in Visual Basic).</exception>
        [Kernos.Unit(Kernos.Unit.s)]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Pmd")]
        public MeasureValue PmdCoefficient
        {
            get { return this.coefficient; }
            set
            {
                if (value is null)
                {
                    throw new ArgumentNullException();
                }
                this.coefficient = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the PMD coefficient in ps in xml format (directly bindable with XmlElementAttribute)
        /// </summary>
        /// <value>The PMD coefficient in Ps, with its standard deviation.</value>        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Pmd")]
        [XmlElement("PmdCoefficientInPs")]
        public MeasureValue XmlPmdCoefficientInPs
        {
            get
            {
                // Factor turning seconds per root meter into picoseconds per root meter.
                double stdVal = Kernos.Convert.ToUnit(1, Kernos.Unit.SecondPerRootMeter, Kernos.Unit.PicosecondPerRootMeter);
                // Factor for meters into the square-root-of-kilometer unit; its square root is
                // taken below.
                double SqrRootVal = Kernos.Convert.ToUnit(1, Kernos.Unit.m, Kernos.Unit.KilometerSquareRoot);
                // Computed from the coefficient on every read and never stored, so this value
                // always tracks PmdCoefficient. Both value and standard deviation are scaled by
                // the same factor, stdVal / sqrt(SqrRootVal).
                return new MeasureValue(this.coefficient.Value * (stdVal / Math.Sqrt(SqrRootVal)), this.coefficient.StandardDeviation * (stdVal / Math.Sqrt(SqrRootVal)));
            }
            // The setter does nothing; it only exists because data binding needs a getter and a setter.
            set
            {

            }
        }
        /// <summary>
        /// Gets or sets the relative contribution of the section.
        /// </summary>
        /// <value>The relative contribution of the section.</value>
        [Kernos.Unit(Kernos.Unit.Percent)]
        public double Contribution
        {
            get { return this.contribution; }
            set { this.contribution = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="PmdSection"/> is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        public bool Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether PmdValue or CumulativeLevel was changed (got its nominal value).
        /// </summary>
        /// <value><c>true</c> if PmdValue or CumulativeLevel was changed; otherwise, <c>false</c>.</value>
        public bool PmdValueChanged
        {
            get { return this.pmdValueChanged; }
            set { this.pmdValueChanged = value; }
        }

        /// <summary>
        /// Gets or sets the comments.
        /// </summary>
        /// <value>The comments.</value>
        public string Comments
        {
            get { return this.comments; }
            set 
            {
                // Null and empty are both stored as string.Empty, so the getter never returns null
                // after a set.
                if ( string.IsNullOrEmpty(value) )
                {
                    this.comments = string.Empty;
                    return;
                }
                this.comments = value; 
            }
        }

        #endregion
    }

    /// <summary>
    /// Collection of POTDR sections.
    /// </summary>
    [Serializable]
    public class PmdSectionCollection : Collection<PmdSection>, ICloneable
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PmdSectionCollection"/> class.
        /// </summary>
        public PmdSectionCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PmdSectionCollection"/> class.
        /// </summary>
        public PmdSectionCollection(System.Collections.Generic.IList<PmdSection> list) : base(list)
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
            PmdSectionCollection copy = new PmdSectionCollection();
            foreach (PmdSection value in this.Items)
            {
                if (value != null)
                {
                    copy.Add((PmdSection)value.Clone());
                }
                else
                {
                    copy.Add(value);
                }
            }
            return copy;
        }

        #endregion
    }

}
