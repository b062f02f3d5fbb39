/*
 * Holds the pass flag, error and per-zone results read from a CmaxV1 stream, and copies them onto
 * a converted AnalysisSetup.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ralsanex.Fip.Models;
using Ralsanex.Kernos;

namespace Ralsanex.Fip.Serialization.CmaxV1.Models
{
    [Serializable]
    internal class AnalysisResult : ISerializableInfo
    {
        public bool Pass { get; set; }
        public AnalysisError AnalysisError { get; set; }
        public IEnumerable<ZoneResult> Items { get; set; }

        protected AnalysisResult(ISerializationInfo info, StreamingContext context)
        {
            Pass = info.TryGet<bool>("pass");
            // A stream without an analysisError key yields UnknownError rather than the enum's
            // default value.
            AnalysisError = info.TryGet("analysisError", AnalysisError.UnknownError);
            Items = info.GetListBase<ZoneResult>();
        }

        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Assigns a fresh result to setup.Result first, then lets each ZoneResult attach its own
        /// data to that same setup; CmaxV1Measure passes the setup returned by
        /// AnalysisSetup.Convert.
        /// </summary>
        public void AssociateResult(Fip.Models.AnalysisSetup setup)
        {
            setup.Result = new Fip.Models.AnalysisResult { Pass = Pass, AnalysisError = EnumsExtensions.Convert(AnalysisError) };
            foreach (ZoneResult item in Items)
                item.AssociateResult(setup);
        }
    }
}
