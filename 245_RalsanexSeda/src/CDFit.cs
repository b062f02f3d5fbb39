/*
 * Stores a fit: the equation type, its coefficients and the RMS error of the fit, with a Clone
 * that also copies the coefficient array.
 */
using System;

namespace Ralsanex.Seda
{
    [Serializable]
    public class CDFit : ICloneable
    {
        private CDEquationFit? type;
        private double[] coefficients;
        private double rmsError;

        public CDEquationFit? Type
        {
            get { return type; }
            set { type = value; }
        }
        
        public double[] Coefficients
        {
            get { return coefficients; }
            set { coefficients = value; }
        }

        public double RmsError
        {
            get { return rmsError; }
            set { rmsError = value; }
        }

        public virtual object Clone()
        {
            var clone = (CDFit)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        protected virtual void CloneReferenceMembers()
        {
            // Arrays implement ICloneable, so this check skips the copy only when coefficients is
            // null, leaving the copy's array null as well.
            var cloneable = coefficients as ICloneable;
            if (cloneable != null)
                coefficients = (double[])cloneable.Clone();
        }
    }
}
