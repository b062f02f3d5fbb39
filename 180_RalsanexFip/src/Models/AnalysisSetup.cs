/*
 * Describes one analysis configuration: key, name, polishing, coating, threshold standard,
 * sensitivity, display colors and a list of zones, plus an optional result. Every constructor ends
 * by applying the shared default colors, and applying colors also sets each zone's border color
 * from that zone's own result. Clone goes through the protected copy constructor, which
 * deep-copies colors, zones and the result through their own Clone methods. Persistence uses a
 * reading constructor and GetObjectData, and the two must agree on key names and on which keys may
 * be absent.
 */
using Ralsanex.Fip.Serialization;
using Ralsanex.Kernos;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Models
{
    [Serializable]
    public class AnalysisSetup : AnalysisSetupBase, ISerializableInfo, ICloneable
    {
        /// <summary>
        /// These three instances are shared by every setup. ApplyColors clones the defect and
        /// scratch sets before storing them, so changing one setup's colors never changes these
        /// defaults.
        /// </summary>
        public static readonly SetupColors DefaultDefectColors;
        public static readonly SetupColors DefaultScratchColors;
        public static readonly SetupColors DefaultZoneColors;

        private string _key;
        private string _name;
        private bool _isCustom;
        private PolishingType _polishingType;
        private bool _aRCoated;
        private FipThresholdStandard _fipThresholdStandard;
        private AnalysisSensitivityMode _analysisSensitivityMode;
        private SetupColors _scratchColors;
        private SetupColors _defectColors;
        private List<Zone> _zones;
        private AnalysisResult _result;

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public bool IsCustom
        {
            get { return _isCustom; }
            set { _isCustom = value; }
        }

        public PolishingType PolishingType
        {
            get { return _polishingType; }
            set { _polishingType = value; }
        }

        public bool ARCoated
        {
            get { return _aRCoated; }
            set { _aRCoated = value; }
        }

        public FipThresholdStandard FipThresholdStandard
        {
            get { return _fipThresholdStandard; }
            set { _fipThresholdStandard = value; }
        }

        public AnalysisSensitivityMode AnalysisSensitivityMode
        {
            get { return _analysisSensitivityMode; }
            set { _analysisSensitivityMode = value; }
        }

        public SetupColors ScratchColors
        {
            get { return _scratchColors; }
            set { _scratchColors = value; }
        }

        public SetupColors DefectColors
        {
            get { return _defectColors; }
            set { _defectColors = value; }
        }

        public List<Zone> Zones
        {
            get { return _zones; }
            set { _zones = value; }
        }

        public AnalysisResult Result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Runs once, before the first use of the class, so the defaults exist before any
        /// constructor calls ApplyDefaultColors.
        /// </summary>
        static AnalysisSetup()
        {
            Color FailColor = Color.Red;
            Color PassColor = Color.Green;
            Color DiscardColor = Color.Blue;
            Color ScratchColor = Color.Aquamarine;

            DefaultDefectColors = new SetupColors() { PassColor = PassColor, FailColor = PassColor, DisasterColor = FailColor };
            DefaultScratchColors = new SetupColors() { PassColor = ScratchColor, FailColor = ScratchColor, DisasterColor = FailColor };
            DefaultZoneColors = new SetupColors() { PassColor = PassColor, FailColor = FailColor, DisasterColor = DiscardColor };
        }

        public AnalysisSetup()
            : this(new List<Zone>())
        {
        }

        /// <summary>
        /// The list is stored as given, not copied, so the caller and this setup share it. Passing
        /// null fails, because ApplyDefaultColors loops over the zones.
        /// </summary>
        public AnalysisSetup(List<Zone> zones)
        {
            _scratchColors = new SetupColors();
            _defectColors = new SetupColors();

            _zones = zones;
            // Replaces the two empty color sets assigned just above with clones of the defaults,
            // and gives every zone a border color.
            ApplyDefaultColors();
        }

        #region Serialization
        /// <summary>
        /// Both original.ScratchColors and original.DefectColors must be non-null, because they are
        /// cloned without a check.
        /// </summary>
        protected AnalysisSetup(AnalysisSetup original) : base(original)
        {
            _key = original.Key;
            _name = original.Name;
            _isCustom = original.IsCustom;
            _polishingType = original.PolishingType;
            _analysisSensitivityMode = original.AnalysisSensitivityMode;
            _aRCoated = original.ARCoated;
            _fipThresholdStandard = original.FipThresholdStandard;
            _scratchColors = (SetupColors)original.ScratchColors.Clone();
            _defectColors = (SetupColors)original.DefectColors.Clone();
            // Builds a new list of cloned zones, so that editing a zone in the copy does not touch
            // the original.
            _zones = new List<Zone>();
            foreach (Zone zoneOriginal in original.Zones)
                _zones.Add((Zone)zoneOriginal.Clone());
            // A missing result stays null in the copy.
            if (original.Result != null)
                _result = (AnalysisResult)original.Result.Clone();
        }

        protected AnalysisSetup(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            _key = info.GetString("Key");
            _name = info.GetString("Name");
            _isCustom = info.GetBoolean("Cust");
            // The fallback is the current PolishingType value, which is still the enum's default
            // here because nothing has assigned the field yet.
            _polishingType = info.TryGet<PolishingType>("PolTyp", PolishingType);
            _analysisSensitivityMode = info.Get<AnalysisSensitivityMode>("AnaSen");
            _aRCoated = info.TryGet<bool>("ARCoat");
            // Falls back to Unknown, which matches GetObjectData. An Unknown standard is written
            // by leaving the key out, and it is read back as Unknown.
            _fipThresholdStandard = info.TryGet<FipThresholdStandard>("FipThreStand", FipThresholdStandard.Unknown);
            _scratchColors = info.Get<SetupColors>("ScrCol");
            _defectColors = info.Get<SetupColors>("DefCol");
            _zones = info.Get<List<Zone>>("Zones");
            _result = info.Get<AnalysisResult>("AnaRes");
        }

        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Key", _key);
            info.AddValue("Name", _name);
            info.AddValue("Cust", _isCustom);
            info.AddValue("PolTyp", _polishingType);
            info.AddValue("AnaSen", _analysisSensitivityMode);
            info.AddValue("ScrCol", _scratchColors);
            info.AddValue("DefCol", _defectColors);
            info.AddValue("Zones", _zones);
            info.AddValue("AnaRes", _result);
            info.AddValue("ARCoat", _aRCoated);
            // Leaving the key out for Unknown keeps the output free of a value that the reader
            // supplies anyway as its fallback.
            if (_fipThresholdStandard != FipThresholdStandard.Unknown)
                info.AddValue("FipThreStand", _fipThresholdStandard);
        }

        public override object Clone()
        {
            return new AnalysisSetup(this);
        }
        #endregion Serialization

        /// <summary>
        /// The defect and scratch sets are cloned, so later edits by the caller are not seen here.
        /// zoneColors is only read. A zone gets its pass or fail color only when it has a result
        /// and at least one of its two analyses is active. For example, a zone with a result but
        /// neither analysis active gets DisasterColor.
        /// </summary>
        public void ApplyColors(SetupColors defectColors, SetupColors scratchColors, SetupColors zoneColors)
        {
            DefectColors = defectColors.Clone() as SetupColors;
            ScratchColors = scratchColors.Clone() as SetupColors;

            foreach (Zone zone in Zones)
            {
                if (zone.Result != null && (zone.IsDefectsAnalysisActive || zone.IsScratchesAnalysisActive))
                    zone.ExternalBorderColor = zone.Result.Pass ? zoneColors.PassColor : zoneColors.FailColor;
                else
                    zone.ExternalBorderColor = zoneColors.DisasterColor;
            }
        }

        /// <summary>
        /// Resets the colors to the shared defaults. Zone borders follow whatever results the zones
        /// hold at that moment.
        /// </summary>
        public void ApplyDefaultColors()
        {
            ApplyColors(DefaultDefectColors, DefaultScratchColors, DefaultZoneColors);
        }
    }
}
