/*
 * Holds one size range and tolerance count read from a CmaxV1 stream, converts it to the generic
 * Criterion<T> for a chosen imperfection type, and compares the two forms.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Fip.Models;

namespace Ralsanex.Fip.Serialization.CmaxV1.Models
{
    [Serializable]
    internal class Criterion : ISerializableInfo
    {
        public double MinimumSize { get; set; }
        public double MaximumSize { get; set; }
        public int ToleranceCount { get; set; }

        protected Criterion(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            MinimumSize = info.TryGet<double>("minimumSize");
            MaximumSize = info.TryGet<double>("maximumSize");
            ToleranceCount = info.TryGet<int>("toleranceCount");
        }

        public void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            throw new NotImplementedException();
        }

        public Criterion<T> Convert<T>()
            where T : Imperfection
        {
            return new Criterion<T> { MaximumSize = MaximumSize, MinimumSize = MinimumSize, ToleranceCount = ToleranceCount };
        }

        /// <summary>
        /// Uses exact double equality on both bounds plus equal counts, so for example 2.0 and
        /// 2.0000001 count as different; a criterion always matches the output of its own Convert.
        /// </summary>
        public static bool AreSame<T>(Criterion c1, Criterion<T> c2)
            where T : Imperfection
        {
            return c1.MaximumSize == c2.MaximumSize && 
                   c1.MinimumSize == c2.MinimumSize && 
                   c1.ToleranceCount == c2.ToleranceCount;
        }
    }
}
