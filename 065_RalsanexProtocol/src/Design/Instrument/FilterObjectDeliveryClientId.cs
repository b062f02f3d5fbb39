/*
 * Holds a uint client number as its own type; ToString gives just the decimal digits, so 42 prints
 * as "42" and the type adds no formatting of its own.
 */
namespace Ralsanex.Protocol.Design.Instrument
{
    /// <summary>
    /// Uniquely identify the FilterObjectDelivery option.
    /// </summary>
    public class FilterObjectDeliveryClientId
    {
        uint m_filterObjectDeliveryClientId;
        public FilterObjectDeliveryClientId(uint filterObjectDeliveryClientId)
        {
            m_filterObjectDeliveryClientId = filterObjectDeliveryClientId;
        }
        
        public override string ToString()
        {
            return m_filterObjectDeliveryClientId.ToString();
        }
    }
}
