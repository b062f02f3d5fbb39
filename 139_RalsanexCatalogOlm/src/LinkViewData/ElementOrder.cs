/*
 * Three-part placement of an element: ElementList writes Y as its Index and Z as the position
 * inside it, and -1 marks an unplaced element.
 */
namespace Ralsanex.Catalog.Olm.LinkViewData
{
    public class ElementOrder
    {
        public int X { get; internal set; }
        public int Y { get; internal set; }
        public int Z{get; internal set;}
        public ElementOrder()
        {
            Y = -1;
            Z = -1;
        }

        public ElementOrder(int x, int y, int z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }
    }
}
