/*
 * A position stamp for an element: ElementList writes Z on Append or Insert and writes Y from its
 * Index, while X is not written by ElementList.
 */
namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    public class ElementOrder
    {
        public int X { get; internal set; }
        public int Y { get; internal set; }
        public int Z { get; internal set; }   // element index inside the element list

        /// <summary>
        /// -1 marks Y and Z as unassigned until the element is placed in a list.
        /// </summary>
        public ElementOrder()
        {
            Y = -1;
            Z = -1;
            X = 0;
        }
        public ElementOrder(int x, int y, int z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
