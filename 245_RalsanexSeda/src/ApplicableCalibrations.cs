/*
 * Holds the four calibration sets that apply to a measurement, each starting as an empty instance,
 * and produces independent copies of them. Clone first copies the object shallowly, then has the
 * copy swap each of the four members for that member's own Clone result, so the copy shares none
 * of those four objects with the source.
 */
using System;

namespace Ralsanex.Seda
{
    public class ApplicableCalibrations : ICloneable
    {
        public AdjustDcOffsetValues CurrentOffset { get; set; } = new AdjustDcOffsetValues();

        public MonoChromatorCalibrationCoefficientObjectCollection MonoChromatorCalibrationCoefficientObjectCollection { get; set; } =
            new MonoChromatorCalibrationCoefficientObjectCollection();

        public TimeToConnectorReferenceObjectCollection TimeToConnectorReferenceObjectCollection { get; set; } =
            new TimeToConnectorReferenceObjectCollection();

        public PowerReferenceObjectCollection PowerReferenceObjectCollection { get; set; } =
            new PowerReferenceObjectCollection();

        public ApplicableCalibrations()
        {
        }

        /// <summary>
        /// CloneReferenceMembers runs on the copy, not on this instance; run on this one, it would
        /// give the source new members and leave the copy pointing at the old ones.
        /// </summary>
        public object Clone()
        {
            var clone = (ApplicableCalibrations)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        private void CloneReferenceMembers()
        {
            CurrentOffset = (AdjustDcOffsetValues)CurrentOffset.Clone();
            MonoChromatorCalibrationCoefficientObjectCollection = 
                (MonoChromatorCalibrationCoefficientObjectCollection)
                MonoChromatorCalibrationCoefficientObjectCollection.Clone();
            PowerReferenceObjectCollection =
                (PowerReferenceObjectCollection)PowerReferenceObjectCollection.Clone();
            TimeToConnectorReferenceObjectCollection =
                (TimeToConnectorReferenceObjectCollection)
                TimeToConnectorReferenceObjectCollection.Clone();
        }

        public override string ToString()
        {
            return $"CurrentOffset: {CurrentOffset}";
        }
    }
}
