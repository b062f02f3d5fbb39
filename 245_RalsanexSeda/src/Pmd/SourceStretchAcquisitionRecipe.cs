using System;

namespace Ralsanex.Seda.Pmd
{
    /// <summary>
    /// Parameters of acquisition necessary to perform a Source stretching.
    /// </summary>
    [Serializable]
    public class SourceStretchAcquisitionRecipe : ICloneable
    {
        #region Members

        private double frequencyOffset;

        private int numberOfAverages;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SourceStretchAcquisitionRecipe"/> class.
        /// </summary>
        public SourceStretchAcquisitionRecipe()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public virtual object Clone()
        {
            // MemberwiseClone already copies both value fields, so this copy is complete on its
            // own.
            SourceStretchAcquisitionRecipe copy = (SourceStretchAcquisitionRecipe)this.MemberwiseClone();
            // Called so a derived type that adds reference members can override
            // CloneReferenceMembers and have them copied too.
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
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the frequency offset [hertz].
        /// </summary>
        /// <value>The frequency offset [hertz].</value>
        [Kernos.Unit(Kernos.Unit.Hz)]
        public double FrequencyOffset
        {
            get { return this.frequencyOffset; }
            set { this.frequencyOffset = value; }
        }

        /// <summary>
        /// Gets or sets the number of averages.
        /// </summary>
        /// <value>The number of averages.</value>
        public int NumberOfAverages
        {
            get { return this.numberOfAverages; }
            set { this.numberOfAverages = value; }
        }

        #endregion
    }
}
