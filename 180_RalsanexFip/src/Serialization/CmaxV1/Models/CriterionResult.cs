/*
 * Pairs a criterion with its pass flag and the items it judged, as read from a CmaxV1 stream; the
 * binder registers this class closed over Defect and over Scratch.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Fip.Serialization.CmaxV1.Models
{
    [Serializable]
    internal class CriterionResult<T> : ISerializableInfo
    {
        public bool Pass { get; set; }
        public Criterion Criterion { get; set; }
        public IEnumerable<T> Items { get; set; }

        protected CriterionResult(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            Criterion = info.TryGet<Criterion>("criterion");
            Pass = info.TryGet<bool>("pass");
            // Items come from GetListBase<T> with no key name, unlike criterion and pass.
            Items = info.GetListBase<T>();
        }

        public void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            throw new NotImplementedException();
        }
    }
}
