using System;
using System.Runtime.InteropServices;
using Ralsanex.Kernos;
using Ralsanex.Units;
using Ralsanex.Seda.TraceLib;

namespace Ralsanex.Seda
{
    /// <summary>
    /// Class representing a CD equation fit which is part of a <see cref="CdPmdResult" /> object. Fits relative group delay. Serialization is supported.
    /// </summary>
    [Serializable]
    [ComVisible(true), Guid("E83B59C8-11C5-4420-9C29-2BC971C8E8ED")]
    public class CDFit : ICloneable, ISerializableInfo
    {
        //! \brief The type of the CD equation fit
        private CDEquationFit type;

        //! \brief Coefficients of CD equation fit
        private double[] coefficients;

        //! \brief RMS error between CD equation fit and measured relative group delay
        private double rmsError;

        #region Public Properties

        /// <summary>
        /// Gets or sets the type of the CD equation fit
        /// </summary>
        public CDEquationFit Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        /// <summary>
        /// Gets or sets coefficients individually by index
        /// </summary>
        public double[] Coefficients 
        {
            get { return this.coefficients; }
            set { this.coefficients = value; }
        }

        /// <summary>
        /// Gets or sets RMS error between CD equation fit and measured relative group delay
        /// </summary>
        public double RmsError
        {
            get { return this.rmsError; }
            set { this.rmsError = value; }
        }

        #endregion

        #region Constructors
       
        /// <summary>
        /// Default constructor
        /// </summary>
        public CDFit() : base()
        {
        }

        /// <summary>
        /// Constructor for serialization.
        /// </summary>
        [System.CLSCompliant(false)]
        protected CDFit(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context):
            this()
		{
            // Validate input
            if(info == null)
            {
                throw new System.ArgumentNullException("info");
            }

            // Restore serialized information for not explicitly serialized class members ...
			this.type = (CDEquationFit)info.GetInt32("type");
			// The type is stored as its integer value, so renumbering CDEquationFit members
			// changes how saved fits are read back.
			this.coefficients = (double[])info.GetValue("coefficients", typeof(System.Double[]));
			this.rmsError = info.GetDouble("rmsError");
		}

        #endregion  

        #region System.Object Overrides

        /// <summary>
        /// Implement object serialization: Store up object's current content.
        /// </summary>
        /// <param name="info">The object instance holding information.</param>
        /// <param name="context">The object's streaming context</param>
        [System.CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
            // Validate input
            if(info == null)
            {
                throw new System.ArgumentNullException("info");
            }

            // Serialize not explicitly implemented class members ...
			info.AddValue("type", (int)this.type);
			// Key names must match those read in the serialization constructor.
			info.AddValue("coefficients", this.coefficients);
			info.AddValue("rmsError", this.rmsError);
		}
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Create a clone of this CDFit instance.
        /// </summary>
        public virtual object Clone()
        {
            // MemberwiseClone shares the coefficients array, so it is copied below to keep the
            // clone independent.
            CDFit clone = (CDFit)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Creates clones of all reference types. Implementing classes must override this function if 
        /// they add reference types.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            ICloneable cloneable;
            // Arrays implement ICloneable, so a null array is simply left null in the clone.
            cloneable = this.coefficients;
            if (cloneable != null)
            {
                this.coefficients = (double[])cloneable.Clone();
            }
        }
        #endregion
    }
}
