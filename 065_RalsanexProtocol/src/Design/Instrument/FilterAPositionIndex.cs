/*
 * Holds one integer position index, with static shortcuts that build a new instance for 1, 2 or 3
 * on each access, and prints the number through ToString.
 */
namespace Ralsanex.Protocol.Design.Instrument
{
    public class FilterAPositionIndex
    {
        private int m_aIndex;

        public FilterAPositionIndex(int aIndex)
        {
            m_aIndex = aIndex;
        }

        public static FilterAPositionIndex FilterAPositionIndex1 => new FilterAPositionIndex(1);

        public static FilterAPositionIndex FilterAPositionIndex2 => new FilterAPositionIndex(2);

        public static FilterAPositionIndex FilterAPositionIndex3 => new FilterAPositionIndex(3);

        public override string ToString() => m_aIndex.ToString();
    }
}
