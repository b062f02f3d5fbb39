using System;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;

namespace Ralsanex.FastReporter.OtdrPlug {
  /// <summary>
  /// Holds the output provided by the measurement sources
  /// </summary>
  internal sealed class MeasurementTrace {
    /// <summary>
    /// Measurement trace held that represents a measurement that belongs to a link measurement
    /// </summary>
    public IMeasurement TraceMeasurement { get; }

    /// <summary>
    /// Trace direction indicating the detector direction
    /// </summary>
    public MeasurementDirection TraceDirection { get; }    

    /// <summary>
    /// Wavelength this represents
    /// </summary>
    public String Wavelength { get; }
    #region Instantiation
    /// <summary>
    /// Instantiates a new instance of a <see cref="MeasurementTrace"/>
    /// </summary>
    /// <param name="measurement">The measurement trace</param>
    /// <param name="measurementDirection">The measurement direction</param>
    /// <param name="wavelength">The wavelength</param>
    public MeasurementTrace(IMeasurement measurement, MeasurementDirection measurementDirection, string wavelength) {
      // Stored as given with no null check, so a null measurement or wavelength passes through and
      // only fails where a caller reads it. The properties are get-only, so a trace never changes
      // after construction.
      TraceMeasurement = measurement;
      TraceDirection = measurementDirection;
      // Wavelength is kept as a string exactly as passed in, so two traces match on it only when
      // the text is identical.
      Wavelength = wavelength;
    }
    #endregion
  }
}
