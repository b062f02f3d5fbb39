/*
 * Holds monochromator calibration coefficients, one per object, and copies whole lists of them. A
 * coefficient holds only a double, so MemberwiseClone is a complete copy of it. The collection's
 * Clone builds a new collection from those per-item copies.
 */
using System;
using System.Collections.ObjectModel;

namespace Ralsanex.Seda
{
    [Serializable]
    public class MonoChromatorCalibrationCoefficientObject : ICloneable
    {
        #region Constructor

        public MonoChromatorCalibrationCoefficientObject()
        {
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Only value-type state, so the shallow copy shares nothing with the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        #endregion

        #region Properties

        public double Coefficient { get; set; }

        #endregion
    }

    [Serializable]
    public class MonoChromatorCalibrationCoefficientObjectCollection : Collection<MonoChromatorCalibrationCoefficientObject>, ICloneable
    {
        #region Constructor

        public MonoChromatorCalibrationCoefficientObjectCollection()
        {
        }

        #endregion

        #region ICloneable Members

        public virtual object Clone()
        {
            MonoChromatorCalibrationCoefficientObjectCollection monoChromatorCalibrationCoefficientCollection = new MonoChromatorCalibrationCoefficientObjectCollection();

            // Keeps order and count: a list [a, null, b] becomes [clone of a, null, clone of b],
            // since null entries cannot be cloned and are added as they are.
            foreach (MonoChromatorCalibrationCoefficientObject monoChromatorCalibrationCoefficient in Items)
            {
                if (monoChromatorCalibrationCoefficient != null)
                {
                    monoChromatorCalibrationCoefficientCollection.Add((MonoChromatorCalibrationCoefficientObject)monoChromatorCalibrationCoefficient.Clone());
                }
                else
                {
                    monoChromatorCalibrationCoefficientCollection.Add(monoChromatorCalibrationCoefficient);
                }
            }

            return monoChromatorCalibrationCoefficientCollection;
        }

        #endregion
    }
}
