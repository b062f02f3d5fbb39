/*
 * Immutable description of a connector between two boxes. It holds the bounds of the start box and
 * the end box and the cap used at each end. All four values are fixed at construction and exposed
 * through read-only properties.
 */
using System.Drawing;

namespace Ralsanex.Protocol.Application.UI
{
    public class TestSetupLink
    {
        /// <summary>
        /// Rectangle is a value type, so the stored bounds are copies, and later changes to the
        /// caller's rectangles do not affect the link.
        /// </summary>
        public TestSetupLink(Rectangle startBoxBounds, Rectangle endBoxBounds, TestSetupLinkCap startCap, TestSetupLinkCap endCap)
        {
            m_startBox = startBoxBounds;
            m_endBox = endBoxBounds;
            m_startCap = startCap;
            m_endCap = endCap;
        }

        public Rectangle StartBox
        {
            get
            {
                return m_startBox;
            }
        }

        public Rectangle EndBox
        {
            get
            {
                return m_endBox;
            }
        }

        public TestSetupLinkCap EndCap
        {
            get
            {
                return m_endCap;
            }
        }

        public TestSetupLinkCap StartCap
        {
            get
            {
                return m_startCap;
            }
        }

        #region private data members
        private Rectangle m_startBox;
        private Rectangle m_endBox;
        private TestSetupLinkCap m_endCap;
        private TestSetupLinkCap m_startCap;
        #endregion
    }
}
