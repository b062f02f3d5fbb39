/*
 * Generic pair of a validate flag and an expected value.
 */
namespace Ralsanex.Compliance.Common
{
    public class ComplianceInfo<T>
    {
        public bool ToValidate { get; set; }

        public T ExpectedValue { get; set; }
    }
}
