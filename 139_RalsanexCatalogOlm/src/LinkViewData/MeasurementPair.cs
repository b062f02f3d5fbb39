/*
 * Bundles a required primary measure with an optional list of secondary measures and a thresholds
 * validator. The primary is checked for null both at construction and when reassigned through the
 * internal setter. The validator and the secondary list are stored unchecked and may be null.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Umm;
using Ralsanex.Olm;

namespace Ralsanex.Catalog.Olm.LinkViewData
{
    public class MeasurementPair
    {
        private IMeasure primaryMeasurement;

        #region Constants
        private const string PRIMARY_EXP_MSG = "Primary measurement can not be null";
        #endregion

        public MeasurementPair(IMeasure primaryMeasurement, ThresholdsValidator thresholdsValidator)
        {
            Validate(primaryMeasurement);

            this.primaryMeasurement = primaryMeasurement;
            this.ThresholdsValidator = thresholdsValidator;
        }

        /// <summary>
        /// The list is kept by reference, so later changes made by the caller show through
        /// SecondaryMeasurement.
        /// </summary>
        public MeasurementPair(IMeasure primaryMeasurement, List<IMeasure> secondaryMeasurement, ThresholdsValidator thresholdsValidator)
            :this(primaryMeasurement, thresholdsValidator)
        {
            this.SecondaryMeasurement = secondaryMeasurement;
        }

        public IMeasure PrimaryMeasurement
        {
            get
            {
                return primaryMeasurement;
            }
            internal set
            {
                Validate(value);
                primaryMeasurement = value;
            }
        }

        /// <summary>
        /// Set once by the constructor; the private setter keeps it fixed for the pair's lifetime.
        /// </summary>
        public ThresholdsValidator ThresholdsValidator { get; private set; }
        public List<IMeasure> SecondaryMeasurement { get; internal set; }

        private void Validate(IMeasure measurement)
        {
            if (measurement == null)
            { 
                throw new ArgumentNullException(PRIMARY_EXP_MSG);
            }
        }
    }
}
