using Ralsanex.FastReporter.ContractLayer;
using System;

namespace Ralsanex.FastReporter.ProbePlug.Classes;
/// <summary>
/// Carries the new main measurement to handlers when it changes.
/// </summary>
public class MainMeasurementChangedEventArgs : EventArgs
{
    public MainMeasurementChangedEventArgs(IMeasurement mainMeasurement)
    {
        MainMeasurement = mainMeasurement;
    }

    /// <summary>
    /// Gets or sets the main measurement.
    /// </summary>
    /// <value>
    /// The main measurement.
    /// </value>
    public IMeasurement MainMeasurement { get; set; }
}
