/*
 * Describes a telemetry sink for page views, events, exceptions and timed requests. File and
 * measurement types are passed as numeric values keyed by name, and the optional property and
 * metric dictionaries default to null.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ContractLayer
{
	public interface ITelemetryClient
	{
		void TrackPageView(string pageName);
		void TrackEvent(string eventName, IDictionary<string, string> customProperties = null);

		/// <summary>
		/// Unlike TrackEventByMeasurement, this also takes per-file-type values alongside the
		/// measurement types.
		/// </summary>
		void TrackEventByFileAndMeasurement(
			string eventName,
			IDictionary<string, double> fileTypes,
			IDictionary<string, double> measurementTypes,
			IDictionary<string, string> properties = null, 
			IDictionary<string, double> additionalMetrics = null);

		void TrackEventByMeasurement(
			string eventName,
			IDictionary<string, double> measurementTypes,
			IDictionary<string, string> properties = null,
			IDictionary<string, double> additionalMetrics = null);

		void TrackException(Exception exception, IDictionary<string, string> properties = null,
			IDictionary<string, double> metrics = null);

		void TrackRequest(string name, DateTimeOffset startTime, TimeSpan duration, string responseCode, bool success);

		void Flush();
	}
}
