/*
 * Reads an analysis setup from a CmaxV1 stream, falling back to fixed defaults for absent keys,
 * and Convert builds the current AnalysisSetup model from it, zones included. AnalysisVersion is
 * not part of that conversion; CmaxV1Measure copies it into AnalysisSoftwareVersion itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using Ralsanex.Fip.Serialization.CmaxV2;
using Ralsanex.Kernos;

namespace Ralsanex.Fip.Serialization.CmaxV1.Models
{
    [Serializable]
    internal class AnalysisSetup : ISerializableInfo
    {
        public string Key { get; set; }
        public string Name { get; set; }
        public bool IsCustom { get; set; }
        public string AnalysisVersion { get; set; }
        public ConnectorType ConnectorType { get; set; }
        public FiberType FiberType { get; set; }
        public PolishingType PolishingType { get; set; }
        public Color DefectPassColor { get; set; }
        public Color DefectFailColor { get; set; }
        public Color DefectDisasterColor { get; set; }
        public Color ScratchPassColor { get; set; }
        public Color ScratchFailColor { get; set; }
        public Color ScratchDisasterColor { get; set; }
        public AnalysisSensitivityMode AnalysisSensitivityMode { get; set; }
        /// <summary>
        /// The private setter means zones are set only by the deserialization constructor.
        /// </summary>
        public IEnumerable<Zone> Items { get; private set; }

        /// <summary>
        /// The explicit defaults let a stream that lacks a key still produce a usable setup; for
        /// example, no connectorType key gives ConnectorType.SF, and any absent color gives
        /// Color.Transparent.
        /// </summary>
        protected AnalysisSetup(ISerializationInfo info, StreamingContext context)
        {
            Key = info.TryGet<string>("key");
            Name = info.TryGet<string>("name");
            IsCustom = info.TryGet<bool>("custom"); 
            // A missing key gives an empty string here rather than null.
            AnalysisVersion = info.TryGet("analysisVersion", string.Empty);
            ConnectorType = info.TryGet("connectorType", ConnectorType.SF);
            FiberType = info.TryGet("fiberType", FiberType.SM);
            PolishingType = info.TryGet("polishingType", PolishingType.PC);
            DefectPassColor = info.TryGet("defectPassColor", Color.Transparent);
            DefectFailColor = info.TryGet("defectFailColor", Color.Transparent);
            DefectDisasterColor = info.TryGet("defectDisasterColor", Color.Transparent);
            ScratchPassColor = info.TryGet("scratchPassColor", Color.Transparent);
            ScratchPassColor = info.TryGet("scratchPassColor", Color.Transparent);
            ScratchFailColor = info.TryGet("scratchFailColor", Color.Transparent);
            ScratchDisasterColor = info.TryGet("scratchDisasterColor", Color.Transparent);
            AnalysisSensitivityMode = info.TryGet("analysisSensitivityMode", AnalysisSensitivityMode.Manufacturing);
            Items = info.GetListBase<Zone>();
        }

        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Enums pass through EnumsExtensions.Convert into the current model's types. The
        /// DefectColors and ScratchColors initializers have no new, so they set properties on
        /// objects the new AnalysisSetup already exposes, and those objects must be non-null once
        /// its constructor has run.
        /// </summary>
        public Fip.Models.AnalysisSetup Convert()
        {
            var item = new Fip.Models.AnalysisSetup
                           {
                               Key = Key, 
                               Name = Name, 
                               IsCustom = IsCustom,
                               ConnectorType = EnumsExtensions.Convert(ConnectorType),
                               FiberType = EnumsExtensions.Convert(FiberType),
                               PolishingType = EnumsExtensions.Convert(PolishingType),
                               AnalysisSensitivityMode = EnumsExtensions.Convert(AnalysisSensitivityMode),
                               DefectColors = { PassColor = DefectPassColor, FailColor = DefectFailColor, DisasterColor = DefectDisasterColor },
                               ScratchColors = { PassColor = ScratchPassColor, FailColor = ScratchFailColor, DisasterColor = ScratchDisasterColor },
                           };
            // Each zone is converted and appended, in stored order, to the Zones collection that
            // the model object supplies.
            foreach (Zone zone in Items)
                item.Zones.Add(zone.Convert());
            return item;
        }
    }
}
