using System;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos;
namespace Ralsanex.CertificationOlts
{
    /// <summary>
    /// Adds a display-ready loss value and absolute power value on top of the base measurement.
    /// </summary>
    [Serializable]
    public class PMMeasureData : Ralsanex.Kernos.Optical.PMMeasureData, System.Runtime.Serialization.ISerializable
    {
        protected PMMeasureData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : this(new Ralsanex.Kernos.SerializationInfoWrapper(info), context)
        {
        }

        /// <summary>
        /// Populates a <see cref="System.Runtime.Serialization.SerializationInfo"/> object with the data needed to 
        /// serialize the <see cref="PMMeasureData"/>.
        /// </summary>
        /// <param name="info">The containing the data to serialize the measure data.</param>
        /// <param name="context">The destination of the serialized data.</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            GetObjectData(new Ralsanex.Kernos.SerializationInfoWrapper(info), context);
        }

        public PMMeasureData()
        {
        }

        [CLSCompliant(false)]
        protected PMMeasureData(Ralsanex.Kernos.ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        [CLSCompliant(false)]
        public override void GetObjectData(Ralsanex.Kernos.ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        protected override void CloneReferenceMembers()
        {
            base.CloneReferenceMembers();
        }

        /// <summary>
        /// Gets the power value in this measurement as in the request display unit.
        /// </summary>
        /// <param name="measure"><see cref="Ralsanex.Kernos.Optical.PMMeasureValue"/> object to get the display value.</param>
        [CLSCompliant(false)]
        public static double GetAbsoluteDisplayValue(Ralsanex.Kernos.Optical.PMMeasureValue measure, Ralsanex.Kernos.Unit unit)
        {
            if (measure == null)
                throw new ArgumentNullException("measure");

            // CorrectedValue is taken to be in watts and converted into the requested display
            // unit.
            return Ralsanex.Kernos.Convert.ToUnit(measure.CorrectedValue,Unit.W, unit);
        }

        /// <summary>
        /// Gets the Loss among the reference power and the specified <see cref="PMMeasureValue"/> in dB.
        /// If <see cref="ReferencePower"/> is equal to NaN, a default reference power is used instead.
        /// </summary>
        /// <param name="measure"><see cref="PMMeasureValue"/> object to get the display value.</param>
        public double GetLossDisplayValue(Ralsanex.Kernos.Optical.PMMeasureValue measure)
        {
            if (measure == null)
                throw new ArgumentNullException("measure");

            // If the measured power is NaN or infinite, the result is NaN rather than a
            // meaningless loss.
            if (Double.IsNaN(measure.CorrectedValue) || Double.IsInfinity(measure.CorrectedValue))
                return Double.NaN;

            // A NaN reference falls back to 0.001 W. The float literal is widened to double, so
            // the value is not exactly 0.001.
            double referencePower = Double.IsNaN(ReferencePower.CorrectedValue) ? 0.001f : ReferencePower.CorrectedValue;
            double convertedReferencePower = Ralsanex.Kernos.Convert.ToUnit(referencePower, Unit.W, Unit.dB);
            double convertedPower = Ralsanex.Kernos.Convert.ToUnit(measure.CorrectedValue, Unit.W, Unit.dB);

            // Loss is reference minus measured, both in dB, so less received power gives a larger
            // positive loss. For example, a reference of -3 dB and a measurement of -10 dB give a
            // loss of 7.
            double loss = convertedReferencePower - convertedPower;
            return loss;
        }
    }
}
