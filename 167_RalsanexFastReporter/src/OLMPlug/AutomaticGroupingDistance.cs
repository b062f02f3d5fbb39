/*
 * Ties the automatic grouping distance of a distributed tap topology to a report setting field.
 * Values are read from the topology in meters and shown in the report's distance unit, and the
 * field is limited to the equivalent of 0 to 200 m. A measurement with any other topology falls
 * back to 5 m with merging off, and the update methods leave it unchanged.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Interface;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.OlmPlug.Element;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Olm;
using Ralsanex.Olm.Topology;
using Ralsanex.Otdr;
using Umm = Ralsanex.Umm;

namespace Ralsanex.FastReporter.OLMPlug
{
	internal static class AutomaticGroupingDistance
	{
		/// <summary>
		/// The field is read-only whenever merging within the maximum distance is off, which
		/// includes every measurement that falls back to the 5 m default.
		/// </summary>
		internal static Field GetTestSettingAutomaticGroupDistance(Umm.IMeasure measure)
		{
			var linkLengthUnit = OtdrOlmConversionHelper.GetLinkLengthUnit(BaseServiceRepository.ReportSettings.DistanceUnit);
			var significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Distance);
			var minimumValue = OtdrOlmConversionHelper.TransformValueByMeters(0, BaseServiceRepository.ReportSettings.DistanceUnit);
			var maxValue = OtdrOlmConversionHelper.TransformValueByMeters(200, BaseServiceRepository.ReportSettings.DistanceUnit);

			GetAutomaticGroupingDistanceValue(measure, out var isApply, out var value);
			value = OtdrOlmConversionHelper.TransformValueByMeters(value, BaseServiceRepository.ReportSettings.DistanceUnit);

			return new RangeField("AutomaticGroupingDistance", Resources.AutomaticGroupingDistance, value, linkLengthUnit, significantDigit, minimumValue, maxValue, 5)
			{
				IsReadOnly = !isApply,
				AddSpaceToCaption = true
			};
		}

		/// <summary>
		/// Gets the automatic grouping distance value.
		/// </summary>
		/// <param name="measure">The measure.</param>
		/// <param name="isApply">if set to <c>true</c> [is apply].</param>
		/// <param name="value">The value.</param>
		internal static void GetAutomaticGroupingDistanceValue(Umm.IMeasure measure, out bool isApply, out double value)
		{
			// The defaults hold for null, non-OLM and non-distributed-tap measurements; a NaN
			// distance keeps 5, while the merge flag is still read.
			isApply = false;
			value = 5;
			if (measure == null) return;

			if (measure is OlmMeasurement olmMeasurement)
			{
				if (olmMeasurement.Topology is DistributedTapTopology distributedTapTopology)
				{
					var valueInMeter = distributedTapTopology.InternalEventsMaximumDistance;
					if (!double.IsNaN(valueInMeter))
						value = valueInMeter;

					isApply = distributedTapTopology.InternalEventsMergeWithinMaxDistance;
				}
			}
		}

		/// <summary>
		/// Updates the automatic grouping distance applicability.
		/// </summary>
		/// <param name="measurement">The measurement.</param>
		/// <param name="applicability">if set to <c>true</c> [applicability].</param>
		internal static void UpdateAutomaticGroupingDistanceApplicability(OlmMeasurement measurement, bool applicability)
		{
			// Other topologies ignore the change.
			if (measurement.Topology is DistributedTapTopology distributedTapTopology)
			{
				distributedTapTopology.InternalEventsMergeWithinMaxDistance = applicability;
			}
		}

		/// <summary>
		/// Updates the automatic grouping distance value.
		/// </summary>
		/// <param name="measurement">The measurement.</param>
		/// <param name="value">In mentioned configured user's unit.</param>
		internal static void UpdateAutomaticGroupingDistanceValue(OlmMeasurement measurement, double value)
		{
			// The value is written exactly as passed, with no unit conversion in this method.
			if (measurement.Topology is DistributedTapTopology distributedTapTopology)
			{
				distributedTapTopology.InternalEventsMaximumDistance = value;
			}
		}
	}
}
