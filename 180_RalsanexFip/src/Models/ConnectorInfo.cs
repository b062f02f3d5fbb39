/*
 * Carries the details of one inspected connector: its ID, fiber suffix, adaptor type, frame,
 * analysis date, software version and GlobalPassFailMethod. Serialization writes each value under
 * a short key and stores the pass/fail method as an int. The deserialization constructor reads the
 * keys in the same order and stops at the first SerializationException.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

using Ralsanex.Fip.Extensions;
using Ralsanex.Fip.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Fip.Models
{
    [Serializable]
    public class ConnectorInfo : ISerializableInfo
    {
        #region Serialization fields tags
        private const string ConnectorIDField = "conID";
        private const string IsLegacyField = "lgcy";
        private const string FiberSuffixField = "fibSfx";
        private const string AdaptorTypeField = "adaTyp";
        private const string FrameField = "frame";

        private const string AnalysisDateField = "anaDt";
        private const string AnalysisSoftwareVersionField = "anaSwVer";

        private const string GlobalPassFailField = "gpf";
        #endregion

        private string _connectorId;
        private string _frame;

        private string _fiberSuffix;

        private string _analysisSoftwareVersion;
        private DateTime _analysisDate;

        private AdaptorType _adaptorType;

        /// <summary>
        /// New objects start with AllPassForGlobalPass; deserialized ones do not run this
        /// constructor.
        /// </summary>
        public ConnectorInfo()
        {
            GlobalPassFailMethod = GlobalPassFailMethod.AllPassForGlobalPass;    
        }

        [SuppressMessage("Gendarme.Rules.Serialization", "SerializableTypesShouldCallBaseClassGetObjectDataRule")]
        protected ConnectorInfo(ISerializationInfo info, StreamingContext context)
        {
            // A SerializationException ends reading but keeps what was already read. For a record
            // lacking the analysis date, the ID, suffix, adaptor type and frame are set, while the
            // date, version and GlobalPassFailMethod keep their defaults. The method is then the
            // enum's zero value, because the parameterless constructor is not run.
            try
            {
                _connectorId = info.GetString(ConnectorIDField);
                _fiberSuffix = info.GetString(FiberSuffixField);
                _adaptorType = info.Get<AdaptorType>(AdaptorTypeField);
                _frame = info.GetString(FrameField);

                // Not legacy
                _analysisDate = info.Get<DateTime>(AnalysisDateField);
                _analysisSoftwareVersion = info.GetString(AnalysisSoftwareVersionField);

                // GetObjectData writes the method as an int, and it is cast back to the enum here.
                GlobalPassFailMethod = (GlobalPassFailMethod) info.GetInt32(GlobalPassFailField);
            }
            catch (SerializationException)
            {
            }
        }

        /// <summary>
        /// Virtual so derived types can add fields. It writes the same keys, in the same order,
        /// that the constructor reads.
        /// </summary>
        [SuppressMessage("Gendarme.Rules.Serialization", "SerializableTypesShouldCallBaseClassGetObjectDataRule")]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue(ConnectorIDField, _connectorId);
            info.AddValue(FiberSuffixField, _fiberSuffix);
            info.AddValue(AdaptorTypeField, _adaptorType);
            info.AddValue(FrameField, _frame);

            // Not legacy 
            info.AddValue(AnalysisDateField, _analysisDate);
            info.AddValue(AnalysisSoftwareVersionField, _analysisSoftwareVersion);
            
            info.AddValue(GlobalPassFailField, (int) GlobalPassFailMethod);
        }

        public string ConnectorId 
        { 
            get
            {
                return _connectorId;
            }
            set
            {
                _connectorId = value;
            } 
        }

        public string FiberSuffix
        {
            get
            {
                return _fiberSuffix;
            }
            set
            {
                _fiberSuffix = value;
            }
        }

        public DateTime AnalysisDate
        {
            get
            {
                return _analysisDate;
            }
            set
            {
                _analysisDate = value;
            }
        }

        public string AnalysisSoftwareVersion
        {
            get
            {
                return _analysisSoftwareVersion;
            }
            set
            {
                _analysisSoftwareVersion = value;
            }
        }

        public AdaptorType AdaptorType 
        { 
            get
            {
                return _adaptorType;
            }
            set
            {
                _adaptorType = value;
            }
        }

        public string Frame
        {
            get
            {
                return _frame;
            }
            set
            {
                _frame = value;
            }
        }

        public GlobalPassFailMethod GlobalPassFailMethod { get; set; }
    }
}
