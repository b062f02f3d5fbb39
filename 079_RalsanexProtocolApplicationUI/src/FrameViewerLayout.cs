/*
 * A list of frame section descriptors that also carries two tab sizes. Clickable tabs default to
 * 200×32 and read-only tabs to 200×14, unless the second constructor supplies others, and neither
 * size can change after construction.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Ralsanex.Protocol.Application.UI
{
    public class FrameViewerLayout : List<FrameSectionDescriptor>
    {
        private Size m_clickableTabSize = new Size(200, 32);

        public Size ClickableTabSize
        {
            get { return m_clickableTabSize; }
        }


        private Size m_readonlyTabSize = new Size(200, 14);

        public Size ReadonlyTabSize
        {
            get { return m_readonlyTabSize; }
        }

        public FrameViewerLayout()
        {
        }

        public FrameViewerLayout(Size clickableTabSize, Size readonlyTabSize)
        {
            m_clickableTabSize = clickableTabSize;
            m_readonlyTabSize = readonlyTabSize;
        }
    }
}
