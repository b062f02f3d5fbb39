/*
 * Holds an unsigned IPTV stream number fixed at construction; ToString renders it in decimal, so
 * 12 yields "12".
 */
namespace Ralsanex.Protocol.Design.Instrument
{
    public class FilterIptvStreamNumber
    {
        private uint m_iptvStreamNumber;

        public FilterIptvStreamNumber(uint iptvStreamNumber)
        {
            this.m_iptvStreamNumber = iptvStreamNumber;
        }

        public override string ToString()
        {
            return this.m_iptvStreamNumber.ToString();
        }
    }
}
