/*
 * Records whether a criterion passed and which imperfections of type T were found for it. Clone
 * deep-copies by cloning each imperfection. Serialization stores the flag and the list under the
 * keys Pass and Impfs, and the SerializationInfo overloads wrap the raw info and forward it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

using Ralsanex.Fip.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Fip.Models
{
    [Serializable]
    public class CriterionAnalysisResults<T> : ISerializableInfo, ICloneable, ISerializable where T : Imperfection
    {
        private bool _pass;
        private List<T> _imperfections;

        
        public bool Pass
        {
            get
            {
                return _pass;
            }
            set
            {
                _pass = value;
            }
        }

        public List<T> Imperfections
        {
            get
            {
                return _imperfections;
            }
            set
            {
                _imperfections = value;
            }
        }

        /// <summary>
        /// Starts with an empty list so new results can be added to directly.
        /// </summary>
        public CriterionAnalysisResults()
        {
            _imperfections = new List<T>();
        }

        /// <summary>
        /// Each imperfection is cloned and cast back to T, so the copy shares no items with the
        /// original. The loop needs original.Imperfections to be non-null.
        /// </summary>
        protected CriterionAnalysisResults(CriterionAnalysisResults<T> original)
        {
            _pass = original.Pass;
            _imperfections = new List<T>();
            foreach (T impfToClone in original.Imperfections)
            {
                _imperfections.Add((T)impfToClone.Clone());
            }
        }

        [SuppressMessage("Gendarme.Rules.Exceptions", "DoNotSwallowErrorsCatchingNonSpecificExceptionsRule")]
        [SuppressMessage("Gendarme.Rules.Serialization", "SerializableTypesShouldCallBaseClassGetObjectDataRule")]
        protected CriterionAnalysisResults(ISerializationInfo info, StreamingContext context)
        {
            _pass = info.GetBoolean("Pass");
            _imperfections = info.Get<List<T>>("Impfs");
        }

        [SuppressMessage("Gendarme.Rules.Serialization", "SerializableTypesShouldCallBaseClassGetObjectDataRule")]
        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // Keys must match the ones the deserialization constructor reads.
            info.AddValue("Pass", _pass);
            info.AddValue("Impfs", _imperfections);
        }

        public object Clone()
        {
            return new CriterionAnalysisResults<T>(this);
        }

        [SuppressMessage("Gendarme.Rules.Serialization", "SerializableTypesShouldCallBaseClassGetObjectDataRule")]
        [DebuggerNonUserCode]
        protected CriterionAnalysisResults(SerializationInfo info, StreamingContext context) : this(new SerializationInfoWrapper(info), context)
        {
        }

        [SuppressMessage("Gendarme.Rules.Security", "LinkDemandOrInheritanceDemandSecurityRule")]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(new SerializationInfoWrapper(info), context);
        }
    }
}
