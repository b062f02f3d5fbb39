/*
 * Extends AnalysisResult with one FiberZoneAnalysisResult per analysed zone. The copy constructor
 * deep-copies the zone list and copies four base values, and Clone exposes that copy.
 * Serialization adds the zone list after the base fields.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

using Ralsanex.Fip.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Fip.Models
{
    [Serializable]
    public class FiberAnalysisResult : AnalysisResult, ISerializableInfo, ICloneable
    {
        #region Serialization fields tags
        private const string FiberZoneAnalysisResultdField = "fiberZone";
        #endregion

        /// <summary>
        /// Never null after construction, because the parameterless, copy and deserialization
        /// constructors all assign a list.
        /// </summary>
        private List<FiberZoneAnalysisResult> _fiberZoneAnalysisResults;

        public FiberAnalysisResult()
            : base()
        {
            _fiberZoneAnalysisResults = new List<FiberZoneAnalysisResult>();
        }

        /// <summary>
        /// Zones are cloned one by one, and AnalysisError, FiberCenter, MicrometerPerPixel and Pass
        /// are copied from the original. Any other base state is whatever the base's parameterless
        /// constructor sets.
        /// </summary>
        protected FiberAnalysisResult(FiberAnalysisResult original)
        {
            _fiberZoneAnalysisResults = new List<FiberZoneAnalysisResult>();
            foreach (FiberZoneAnalysisResult fzToClone in original._fiberZoneAnalysisResults)
            {
                _fiberZoneAnalysisResults.Add((FiberZoneAnalysisResult)fzToClone.Clone());
            }
            this.AnalysisError = original.AnalysisError;
            FiberCenter = original.FiberCenter;
            MicrometerPerPixel = original.MicrometerPerPixel;
            Pass = original.Pass;
        }

        [SuppressMessage("Gendarme.Rules.Exceptions", "AvoidEmptyCatchClausesRule",
    Justification = "This is a workaround")]
        [SuppressMessage("Gendarme.Rules.Exceptions", "DoNotSwallowErrorsCatchingNonSpecificExceptionsRule")]
        [SuppressMessage("Gendarme.Rules.Serialization", "SerializableTypesShouldCallBaseClassGetObjectDataRule")]
        protected FiberAnalysisResult(ISerializationInfo info, StreamingContext context) : base(info, context)
        {
            try
            {
                // Files without zone results load with an empty list.
                _fiberZoneAnalysisResults = info.GetList<FiberZoneAnalysisResult>(FiberZoneAnalysisResultdField)
                    ?? new List<FiberZoneAnalysisResult>();
            }
            catch (SerializationException)
            {
                // A zone entry that throws while reading also yields an empty list, and the base
                // fields already read are kept.
                _fiberZoneAnalysisResults = new List<FiberZoneAnalysisResult>();
            }
        }

        [SuppressMessage("Gendarme.Rules.Serialization", "SerializableTypesShouldCallBaseClassGetObjectDataRule")]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(FiberZoneAnalysisResultdField, _fiberZoneAnalysisResults);
        }

        public List<FiberZoneAnalysisResult> FiberZoneAnalysisResults
        {
            get
            {
                return _fiberZoneAnalysisResults;
            }
        }

        /// <summary>
        /// new hides any base Clone. Because this class lists ICloneable itself, calls through
        /// ICloneable still reach this method and return a FiberAnalysisResult.
        /// </summary>
        public new object Clone()
        {
            return new FiberAnalysisResult(this);
        }
    }
}
