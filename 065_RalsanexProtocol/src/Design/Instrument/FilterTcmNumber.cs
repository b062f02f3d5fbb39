/*
 * Carries a TCM number used as a filter value. The Tcm1 to Tcm6 properties build a new instance on
 * every read, so two reads give distinct objects; compare TcmNumber, not references.
 */
namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// Specify the TCM for use in filtering
	/// </summary>
    public class FilterTcmNumber
    {
        private uint m_tcmNumber;

        /// <summary>
        /// Any uint is stored as given, including 0 or values above 6.
        /// </summary>
        public FilterTcmNumber(uint tcmNumber) {
            m_tcmNumber = tcmNumber;
        }

        public static FilterTcmNumber Tcm1 { get { return new FilterTcmNumber(1); } }
        public static FilterTcmNumber Tcm2 { get { return new FilterTcmNumber(2); } }
        public static FilterTcmNumber Tcm3 { get { return new FilterTcmNumber(3); } }
        public static FilterTcmNumber Tcm4 { get { return new FilterTcmNumber(4); } }
        public static FilterTcmNumber Tcm5 { get { return new FilterTcmNumber(5); } }
        public static FilterTcmNumber Tcm6 { get { return new FilterTcmNumber(6); } }

        /// <summary>
        /// The TCM that is being specified
        /// </summary>
        public uint TcmNumber
        {
            get { return m_tcmNumber; }
        }
    }
}
