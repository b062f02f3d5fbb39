/*
 * Describes a multi-fiber connector: its line count and fibers per line, orientation, type code,
 * excluded indexes, analysis configuration, polarities and arrangement formula. GetObjectData
 * writes these after the base connector data. The deserialization constructor reads them back and
 * overrides the type when the formula matches a known constant. Enumerations are stored as
 * integers and cast back when read. The copy constructor duplicates the excluded index list so
 * that copies can change it independently.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Fip.Serialization;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Fip.Models
{
    [Serializable]
    public class MFConnectorInfo : ConnectorInfo, ISerializableInfo
    {
        /// <summary>
        /// These two constants link a formula string to the type code it forces during
        /// deserialization, so they must change together.
        /// </summary>
        public const string Mf2x12_4n16y4n_string = "2[-2+8-2]";
        public const int Mf2x12_4n16y4n_int = 11;

        private const string NbLinesField = "nbLine";
        private const string NbFibersPerLineField = "fperl";
        private const string IsUpField = "isUp";
        private const string ExcludedIndexesField = "exIndex";
        private const string TypeField = "type";
        private const string AnalysisConfigurationField = "analConf";
        private const string PolarityField = "polar";
        private const string PolarityExpectedField = "polarExpected";
        private const string ArrangementFormulaField = "arrFormula";

        #region Fields

        private uint _nbLines;
        private uint _nbFibersPerLine;
        private bool _isUp;
        private int _type;
        /// <summary>
        /// Empty, never null, after the parameterless and copy constructors. After deserialization
        /// it holds whatever GetList returned, or null when reading failed before it.
        /// </summary>
        private List<uint> _excludedIndexes;
        private AnalysisConfiguration _analysisConfiguration;
        private Polarity _polarity;
        private Polarity _polarityExpected;

        #endregion

        #region Constructors

        public MFConnectorInfo()
        {
            _excludedIndexes = new List<uint>();
        }

        /// <summary>
        /// The excluded indexes are copied into a new list, and both polarities are copied.
        /// </summary>
        public MFConnectorInfo(MFConnectorInfo orignal)
        {
            _nbLines = orignal.NbLines;
            _nbFibersPerLine = orignal._nbFibersPerLine;
            _isUp = orignal._isUp;
            _type = orignal._type;
            _analysisConfiguration = orignal._analysisConfiguration;
            _excludedIndexes = orignal._excludedIndexes != null ? new List<uint>(orignal._excludedIndexes) : new List<uint>();
            _polarity = orignal._polarity;
            _polarityExpected = orignal._polarityExpected;
            // The base-class values below are copied one by one because this constructor is not
            // chained to a copying constructor.
            this.ArrangementFormula = orignal.ArrangementFormula;
            AdaptorType = orignal.AdaptorType;
            AnalysisDate = orignal.AnalysisDate;
            AnalysisSoftwareVersion = orignal.AnalysisSoftwareVersion;
        }

        protected MFConnectorInfo(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The reads share one try block, so a SerializationException keeps what was already
            // read and leaves the rest at their defaults. ExcludedIndexes stays null if the
            // failure comes before its read.
            try
            {
                _nbLines = info.GetUInt32(NbLinesField);
                _nbFibersPerLine = info.GetUInt32(NbFibersPerLineField);
                _isUp = info.GetBoolean(IsUpField);
                _excludedIndexes = info.GetList<uint>(ExcludedIndexesField);
                _type = info.GetInt32(TypeField);
                // The formula is optional and is read with TryGet.
                this.ArrangementFormula = info.TryGet<string>(ArrangementFormulaField);
                // A matching formula overrides the stored type. For example, a saved type of 3
                // with a formula equal to Mf2x12_4n16y4n_string comes back as 11, while a null or
                // empty formula keeps the saved type.
                if (!string.IsNullOrEmpty(this.ArrangementFormula) && this.ArrangementFormula.Equals(Mf2x12_4n16y4n_string))
                {
                    _type = Mf2x12_4n16y4n_int;
                }
                // The analysis configuration and both polarities are stored as ints and cast back
                // to their enumerations.
                _analysisConfiguration = (AnalysisConfiguration)info.TryGet<int>(AnalysisConfigurationField);
                _polarity = (Polarity)info.TryGet<int>(PolarityField);
                _polarityExpected = (Polarity)info.TryGet<int>(PolarityExpectedField);
            }
            catch (SerializationException)
            {

            }
        }

        #endregion

        #region Methods

        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // The base data goes first, and the keys below are added to the same info.
            base.GetObjectData(info, context);
            info.AddValue(NbLinesField, _nbLines);
            info.AddValue(NbFibersPerLineField, _nbFibersPerLine);
            info.AddValue(IsUpField, _isUp);
            info.AddValue(ExcludedIndexesField, _excludedIndexes);
            info.AddValue(TypeField, _type);
            // Saving the formula lets the type override be applied again when reading.
            info.AddValue(ArrangementFormulaField, this.ArrangementFormula);
            info.AddValue(AnalysisConfigurationField, (int)_analysisConfiguration);
            info.AddValue(PolarityField, (int)_polarity);
            info.AddValue(PolarityExpectedField, (int)_polarityExpected);
        }

        #endregion

        #region Properties

        public AnalysisConfiguration AnalysisConfiguration
        {
            get { return _analysisConfiguration; }
            set { _analysisConfiguration = value; }
        }

        /// <summary>
        /// A plain setter: the formula override happens only during deserialization, so setting
        /// ArrangementFormula later does not change Type.
        /// </summary>
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string ArrangementFormula { get; set; }

        public UInt32 NbLines
        {
            get { return _nbLines; }
            set { _nbLines = value; }
        }

        public UInt32 NbFibersPerLine
        {
            get { return _nbFibersPerLine; }
            set { _nbFibersPerLine = value; }
        }

        public bool IsUp
        {
            get { return _isUp; }
            set { _isUp = value; }
        }

        /// <summary>
        /// Returns the live list, so edits made through it are seen by this object.
        /// </summary>
        public List<uint> ExcludedIndexes
        {
            get { return _excludedIndexes; }
            set { _excludedIndexes = value; }
        }

        public Polarity Polarity
        {
            get { return _polarity; }
            set { _polarity = value; }
        }

        public Polarity PolarityExpected
        {
            get { return _polarityExpected; }
            set { _polarityExpected = value; }
        }

        #endregion
    }
}
