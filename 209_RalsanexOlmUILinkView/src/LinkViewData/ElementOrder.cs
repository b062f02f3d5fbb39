namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    /// <summary>A metric defining the position of object inside the view by using X,Y and Z coordinate.</summary>
    public class ElementOrder
    {
        /// <summary>Call the default constructor of class.</summary>
        public ElementOrder()
        {
        }

        /// <summary>Parameterized Constructor</summary>
        /// <param name="x">Abscisse on the linkview window, starting from top left corner.</param>
        /// <param name="y">Ordonnee on the linkview window, starting from top left corner.</param>
        /// <param name="z">Position represents how many element is with in elementlist.</param>
        public ElementOrder(int x, int y, int z)
        {
            this.x = x;
            this.y = y;
            // Z counts from 0 within the owning ElementList; Y is the list's index in the link.
            this.z = z;
        }
        public int X
        {
            get { return x; }
            internal set { x = value; }
        }

        public int Y
        {
            get { return y; }
            internal set { y = value; }
        }

        public int Z
        {
            get { return z; }
            internal set { z = value; }
        }

        private int x;
        private int y=-1;
        private int z=-1;
    }
}
