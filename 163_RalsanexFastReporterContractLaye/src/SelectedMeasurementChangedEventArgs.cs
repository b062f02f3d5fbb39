using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ContractLayer
{
	/// <summary>
	/// The measurements now selected in the measurement window, their type, and whether the new
	/// selection holds the same measurements as before.
	/// </summary>
	public class SelectedMeasurementChangedEventArgs : EventArgs
	{
		public SelectedMeasurementChangedEventArgs(List<IMeasurement> selectedMeasurements, string selectedType, bool containsSameMeasurements)
		{
			SelectedMeasurements = selectedMeasurements;
			SelectedType = selectedType;
			ContainsSameMeasurements = containsSameMeasurements;
		}

		public List<IMeasurement> SelectedMeasurements { get; }
		public string SelectedType { get; }
		public bool ContainsSameMeasurements { get; }
	}
}
