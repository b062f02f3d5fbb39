/*
 * Describes one pass/fail criterion for imperfections of type T: a minimum and maximum size, a
 * tolerance count, and the CriterionAnalysisResults that record the outcome. Clone makes a deep
 * copy through the copy constructor. Serialization stores the four values under short keys, and
 * the SerializationInfo overloads wrap the raw info and forward it.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

using Ralsanex.Fip.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Fip.Models
{
    [Serializable]
    public class Criterion<T> : ISerializableInfo, ICloneable, ISerializable where T : Imperfection
    {
        private double _minimumSize;
        private double _maximumSize;
        private int _toleranceCount;
        private CriterionAnalysisResults<T> _results;

        public double MinimumSize
        {
            get
            {
                return _minimumSize;
            }
            set
            {
                _minimumSize = value;
            }
        }

        public double MaximumSize
        {
            get
            {
                return _maximumSize;
            }
            set
            {
                _maximumSize = value;
            }
        }

        public int ToleranceCount
        {
            get
            {
                return _toleranceCount;
            }
            set
            {
                _toleranceCount = value;
            }
        }

        public CriterionAnalysisResults<T> Results
        {
            get
            {
                return _results;
            }
            set
            {
                _results = value;
            }
        }

        /// <summary>
        /// Starts with an empty results object so Results is non-null for new criteria.
        /// </summary>
        public Criterion()
        {
            _results = new CriterionAnalysisResults<T>();
        }

        /// <summary>
        /// Sizes and count are copied, and Results is cloned, so the copy's imperfection list is
        /// separate from the original's. A null Results stays null in the copy.
        /// </summary>
        protected Criterion(Criterion<T> original)
        {
            _minimumSize = original.MinimumSize;
            _maximumSize = original.MaximumSize;
            _toleranceCount = original.ToleranceCount;
            if (original.Results != null)
            {
                _results = (CriterionAnalysisResults<T>)original.Results.Clone();
            }
        }

        [SuppressMessage("Gendarme.Rules.Exceptions", "DoNotSwallowErrorsCatchingNonSpecificExceptionsRule")]
        [SuppressMessage("Gendarme.Rules.Serialization", "SerializableTypesShouldCallBaseClassGetObjectDataRule")]
        protected Criterion(ISerializationInfo info, StreamingContext context)
        {
            // Keys must stay equal to those written in GetObjectData.
            _minimumSize = info.GetDouble("MinSz");
            _maximumSize = info.GetDouble("MaxSz");
            _toleranceCount = info.GetInt32("TolCnt");
            _results = info.Get<CriterionAnalysisResults<T>>("CriAnaRes");
        }

        [SuppressMessage("Gendarme.Rules.Serialization", "SerializableTypesShouldCallBaseClassGetObjectDataRule")]
        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue("MinSz", _minimumSize);
            info.AddValue("MaxSz", _maximumSize);
            info.AddValue("TolCnt", _toleranceCount);
            info.AddValue("CriAnaRes", _results);
        }

        public object Clone()
        {
            return new Criterion<T>(this);
        }

        [SuppressMessage("Gendarme.Rules.Serialization", "SerializableTypesShouldCallBaseClassGetObjectDataRule")]
        [DebuggerNonUserCode]
        protected Criterion(SerializationInfo info, StreamingContext context) : this(new SerializationInfoWrapper(info), context)
        {
        }

        [SuppressMessage("Gendarme.Rules.Security", "LinkDemandOrInheritanceDemandSecurityRule")]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(new SerializationInfoWrapper(info), context);
        }
    }
}
