using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Builder of a page folder workspace: the folder's text, and where the folder stands (top
    /// and height).
    /// </summary>
    public class PageFolderWorkspaceBuilder : SingleViewWorkspaceBuilder
    {
        private readonly int m_top;
        private readonly int m_height;
        private readonly string m_text;

        public PageFolderWorkspaceBuilder(ViewID ID, int top, int height, string text)
            : this(ID, top, height, text, false)
        {
        }

        public PageFolderWorkspaceBuilder(ViewID ID, int top, int height, string text, bool keepAlive)
            : this(ID, top, height, text, keepAlive, false)
        {
        }

        public PageFolderWorkspaceBuilder(ViewID ID, int top, int height, string text, bool keepAlive, bool rememberSelectedView)
            : this(ID, top, height, text, keepAlive, rememberSelectedView, null)
        {
        }

        /// <summary>
        /// A folder with a single fixed border, like the other workspace builders by default.
        /// </summary>
        public PageFolderWorkspaceBuilder(ViewID ID, int top, int height, string text, bool keepAlive, bool rememberSelectedView, object viewTag)
            : this(ID, top, height, text, keepAlive, rememberSelectedView, viewTag, BorderStyle.FixedSingle)
        {
        }

        public PageFolderWorkspaceBuilder(ViewID ID, int top, int height, string text, bool keepAlive, bool rememberSelectedView, object viewTag,
                                          BorderStyle borderStyle)
            : base(ID, keepAlive, rememberSelectedView, viewTag, borderStyle)
        {
            m_top = top;
            m_height = height;
            m_text = text;
        }

        public int Top
        {
            get { return m_top; }
        }

        public int Height
        {
            get { return m_height; }
        }

        public string Text
        {
            get { return m_text; }
        }

        public override T CreateView<T>()
        {
            PageFolderWorkspace workspace = new PageFolderWorkspace(this, null, 0);
            workspace.OnCreateView(ViewID, ViewTag);
            T view = workspace as T;
            if (view == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Cannot cast from {0} to {1}", typeof(PageFolderWorkspace).FullName, typeof(T).FullName)));
            }
            return view;
        }
    }
}
