/*
 * Holds an index that starts at 1, plus a width and height, with virtual methods that let
 * subclasses change how the index is set, read or shown as text.
 */
namespace Ralsanex.Protocol.Design.Sui
{
    public class TestElementIndex
    {
        public int Index
        {
            get { return m_Index; }
            set { m_Index = value; }
        }

        // properties
        private int  m_Index = 1;
        
        /// <summary>
        /// Both default to 1 unless the two-argument constructor sets them; no range check is made.
        /// </summary>
        protected int m_width = 1;
        protected int m_height = 1;
        public TestElementIndex(int width, int height)
        { 
            m_width = width;
            m_height = height;
        }

        public TestElementIndex() { }

        public int Width
        {
            get { return m_width; }
            set { m_width = value; }
        }
        
        public int Height
        {
            get { return m_height; }
            set { m_height = value; }
        }

  
        /// <summary>
        /// The Index property writes the field directly, so callers using Index bypass any override
        /// of this method.
        /// </summary>
        public virtual void SetIndex(int index)
        {   
            m_Index = index;
        }
    
        public virtual string GetIndexNumbering()
        {
            // Plain decimal text of the index, e.g. 3 gives "3".
            string strResult = m_Index.ToString();
            return strResult;
        }
        public virtual int GetIndex()
        {
            return m_Index;
        }
    
    }
}
