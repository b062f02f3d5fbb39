/*
 * Wraps an RFC 2544 test-type string, which ToString returns unchanged; four static properties
 * supply fixed values.
 */
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Instrument
{
    public class FilterRfc2544TestType 
    {
        public static FilterRfc2544TestType BackToBack
        {
            // Each read builds a new instance, and the class does not override Equals, so compare
            // the ToString results rather than the objects.
            get { return new FilterRfc2544TestType ("backtoback"); }
        }

        public static FilterRfc2544TestType FrameLoss
        {
            get { return new FilterRfc2544TestType ("frameLoss"); }
        }

        public static FilterRfc2544TestType Latency
        {
            get { return new FilterRfc2544TestType ("latency"); }
        }

        public static FilterRfc2544TestType Throughput
        {
            get { return new FilterRfc2544TestType ("throughput"); }
        }
        readonly string m_rfc2544TestType;

        public FilterRfc2544TestType (string rfc2544TestType)
        {
            m_rfc2544TestType = rfc2544TestType;
        }

        public override string ToString ()
        {
            // A null passed to the constructor makes this throw NullReferenceException.
            return m_rfc2544TestType.ToString ();
        }
    }
}
