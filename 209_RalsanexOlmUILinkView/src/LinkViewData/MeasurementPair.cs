/*
 * Pairs one required primary IMeasure with an optional list of secondary measures. The public
 * constructors and the PrimaryMeasurement setter reject a null primary with ArgumentNullException.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Umm;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    public class MeasurementPair
    {
        public MeasurementPair(IMeasure primaryMeasurement)
        {
            Validate(primaryMeasurement);
            
            this.primaryMeasurement = primaryMeasurement;
        }

        /// <summary>
        /// The secondary list is stored by reference as given, so it may be null, and later changes
        /// by the caller show through here.
        /// </summary>
        public MeasurementPair(IMeasure primaryMeasurement, List<IMeasure> secondaryMeasurement):this(primaryMeasurement)
        {
            this.secondaryMeasurement = secondaryMeasurement;
        }

        /// <summary>
        /// This constructor skips validation, leaving the primary measurement null until the setter
        /// assigns one.
        /// </summary>
        internal MeasurementPair() { }

        private void Validate(IMeasure measurement)
        {
            if (measurement == null)
                throw new ArgumentNullException(PRIMARY_EXP_MSG);
            
        }
        private const string PRIMARY_EXP_MSG = "Primary measurement can not be null";
        private IMeasure primaryMeasurement;
        private List<IMeasure> secondaryMeasurement;

        public IMeasure PrimaryMeasurement
        {
            get { return primaryMeasurement; }
            internal set
            {
                Validate(value);
                primaryMeasurement = value;
            }
        }

        public List<IMeasure> SecondaryMeasurement
        {
            get { return secondaryMeasurement; }
            internal set { secondaryMeasurement = value; }
        }
    }
}
