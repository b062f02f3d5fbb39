/*
 * Bundles a primary measurement, which may not be null, with optional secondary measurements, a
 * builder and primary details. Equals is not overridden, so pairs compare by reference.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Umm;


namespace Ralsanex.FastReporter.LinkViewData.LinearViewData
{
	public class MeasurementPair
	{
		private const string PRIMARY_EXP_MSG = "Primary measurement can not be null";
		private IMeasure primaryMeasurement;

		/// <summary>
		/// Leaves the primary null until the internal PrimaryMeasurement setter assigns it.
		/// </summary>
		internal MeasurementPair()
		{
		}

		public MeasurementPair(IMeasure primaryMeasurement)
		{
			this.Validate(primaryMeasurement);
			this.primaryMeasurement = primaryMeasurement;
		}

		/// <summary>
		/// SecondaryMeasurement is stored as passed; with the one-argument constructor it stays
		/// null.
		/// </summary>
		public MeasurementPair(IMeasure primaryMeasurement, List<IMeasure> secondaryMeasurement) : this(primaryMeasurement)
		{
			SecondaryMeasurement = secondaryMeasurement;
		}

		public IMeasure PrimaryMeasurement
		{
			get => primaryMeasurement;
			internal set
			{
				Validate(value);
				primaryMeasurement = value;
			}
		}

		public List<IMeasure> SecondaryMeasurement { get; internal set; }

		public IBasePrimaryMeasurementBuilder PrimaryMeasurementBuilder { get; set; }

		public PrimaryMeasurementDetails PrimaryMeasureDetails { get; internal set; } = new PrimaryMeasurementDetails();

		private void Validate(IMeasure measurement)
		{
			if (measurement == null)
			{
				throw new ArgumentNullException(PRIMARY_EXP_MSG);
			}
		}
	}
}
