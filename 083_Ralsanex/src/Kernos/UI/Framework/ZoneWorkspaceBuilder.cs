using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Builder of a zone workspace with the zone layout its views are placed by.
    /// </summary>
    public class ZoneWorkspaceBuilder : UserControlWorkspaceBuilder
    {
        private ZoneLayout m_layout;

        /// <summary>
        /// A workspace not kept alive, with a resizable free-form layout.
        /// </summary>
        public ZoneWorkspaceBuilder(ViewID ID)
            : this(ID, false)
        {
        }

        /// <summary>
        /// A workspace with a resizable free-form layout, the layout most hosts build zones on.
        /// </summary>
        public ZoneWorkspaceBuilder(ViewID ID, bool keepAlive)
            : this(ID, keepAlive, new ResizableFreeFormZoneLayout())
        {
        }

        public ZoneWorkspaceBuilder(ViewID ID, bool keepAlive, ZoneLayout layout)
            : this(ID, keepAlive, layout, null)
        {
        }

        public ZoneWorkspaceBuilder(ViewID ID, bool keepAlive, ZoneLayout layout, object viewTag)
            : this(ID, keepAlive, layout, viewTag, BorderStyle.FixedSingle)
        {
        }

        public ZoneWorkspaceBuilder(ViewID ID, bool keepAlive, ZoneLayout layout, object viewTag, BorderStyle borderStyle)
            : base(ID, keepAlive, viewTag, borderStyle)
        {
            Guard.ThrowIfParamNull(layout, "layout");
            m_layout = layout;
        }

        public ZoneLayout Layout
        {
            get { return m_layout; }
        }

        /// <summary>
        /// The layout of the kind asked for: a builder made without one gets that kind on the first ask.
        /// </summary>
        public T GetLayout<T>() where T : ZoneLayout, new()
        {
            if (!(m_layout is T))
            {
                m_layout = new T();
            }
            return (T)m_layout;
        }

        public override T CreateView<T>()
        {
            ZoneWorkspace workspace = new ZoneWorkspace(this);
            workspace.OnCreateView(ViewID, ViewTag);
            T view = workspace as T;
            if (view == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Cannot cast from {0} to {1}", typeof(ZoneWorkspace).FullName, typeof(T).FullName)));
            }
            return view;
        }
    }
}
