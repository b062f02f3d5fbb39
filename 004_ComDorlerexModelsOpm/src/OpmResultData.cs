/*
 * Top-level payload of an OPM result. It holds an identifier, a schema tag, an overall verdict and
 * the measurements, plus optional connector, threshold, diagnostic, link and networking-standard
 * sections. Nested types such as OpmMeasurement, Connectors and ThresholdSet hold the detail.
 */
using System;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Core.Converters;


namespace Com.Dorlerex.Models.Opm
{
    [Serializable]
    public class OpmResultData
    {
        [DataMember(IsRequired = true)]
        public string Id { get; set; }

        [DataMember(IsRequired = false)]
        public string[] Warnings { get; set; }

        /// <summary>
        /// New instances carry the "OPM-R-2.0" schema tag unless it is overwritten.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Schema { get; set; } = "OPM-R-2.0";

        [DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(Verdict.None)]
        [JsonConverter(typeof(VerdictConverter))]
        public Verdict Status { get; set; }

        [DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool AutoWavelength { get; set; }

        [DataMember(IsRequired = true)]
        public OpmMeasurement[] Measurements { get; set; }

        [DataMember(IsRequired = false)]
        public Connectors Connectors { get; set; }

        /// <summary>
        /// A single threshold set, unlike OpmTestConfiguration, which lists several.
        /// </summary>
        [DataMember(IsRequired = false)]
        public ThresholdSet ThresholdSet { get; set; }

        [DataMember(IsRequired = false)]
        public Diagnostic[] GlobalDiagnostics { get; set; }

        [DataMember(IsRequired = false)]
        public OltsLinkDefinition LinkDefinition { get; set; }

        /// <summary>
        /// Limits for the reference step, holding only OPM and length thresholds.
        /// </summary>
        [DataMember(IsRequired = false)]
        public ReferenceThresholdSet ReferenceThresholdSet { get; set; }

        [DataMember(IsRequired = false)]
        public string[] ApplicableNetworkingStds { get; set; }
    }
}
