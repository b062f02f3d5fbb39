using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Core.Converters;
using Com.Dorlerex.Models.Fip.Converters;

namespace Com.Dorlerex.Models.Fip
{
    /// <summary>
    /// FIP Measurement provides the FIP inspection results.
    /// Use the <see cref="FipValidator"/> component to validate a FipMeasurement instance.
    /// </summary>
    /// <list type="table">
    /// <listheader>
    ///     <term>term</term>
    ///     <description></description>
    /// </listheader>
    /// <item>
    ///     <term>abbreviations </term>
    ///     <description>IL=Insertion Loss, RL=Return Loss, FIP=Fiber Inspection Probe</description>
    /// </item>
    /// </list>
    [Serializable]
    [DataContract(Name = "Measurement")]
    public class FipMeasurement : FipMeasurementBase 
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FipMeasurement"/> class.
        /// </summary>
        public FipMeasurement()
        {
            // Every new measurement is stamped with this schema version; reading a message of
            // another version leaves whatever Schema it carried.
            Schema = "FIP-R-2.0";
            // Type is fixed to the FIP type identifier, which the base class converter and
            // consumers rely on to recognise the measurement kind.
            Type = TypeID;
        }

        //-----------------------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets a value indicating probe firmaware version used when analyzing the measurment.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ProbeFirmwareVersion { get; set; } = "";

        /// <summary>
        /// Gets or sets the result for individual fiber
        /// </summary>
        [DataMember(IsRequired = true)]
        public Fiber[] Fibers { get; set; }

        /// <summary>
        /// Gets or sets the result field containing ferrule result
        /// </summary>
        [DataMember(IsRequired = false)]
        public Ferrule[] Ferrules { get; set; }

        /// <summary>
        /// Gets or sets the test configuration parameters
        /// </summary>
        [DataMember(IsRequired = true)]
        public TestConfiguration TestConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the analysis analytics results from the measurement
        /// </summary>
        [DataMember(IsRequired = false)]
        public AnalysisAnalytics[] AnalysisAnalytics { get; set; }

        /// <summary>
        /// Gets or sets the detected cable characteristics followed by connector;
        /// </summary>
        [DataMember(IsRequired = false)]
        public Core.CableAssembly DetectedConnector { get; set; }


        /// <summary>
        /// Gets or sets the overall measuremen result; 
        /// </summary>
        [DataMember(IsRequired = false)]
        [JsonConverter(typeof(VerdictConverter))]
        public Core.Verdict InspectionVerdict { get; set; }

        /// <summary>
        /// Gets or sets the captured image in BMP format.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string CaptureImage { get; set; }

        /// <summary>
        /// Gets or sets the result image in BMP format.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ResultImage { get; set; }

        /// <summary>
        /// The detected coordinates of fibers in the result image.
        /// </summary>
        [DataMember(IsRequired = false)]
        public IEnumerable<Coordinate> FiberCoordinates { get; set; }

        /// <summary>
        /// The diagnostics, if any.
        /// </summary>
        [DataMember(IsRequired = false)]
        public IEnumerable<Diagnostic> Diagnostics { get; set; }
    }
}
