using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Provides a view interface onto an underlying <see cref="MuxGrid"/> control.
    /// This design provides a view-presenter indirection that can restrict access
    /// to underlying UI characteristics.
    /// </summary>
    internal class MuxGridListViewItem : IMuxGridListViewItem
    {
        private readonly MuxGrid m_muxGrid;

        /// <summary>
        /// Represents a collection of DSN to PDH path/string representations.
        /// </summary>
        private Dictionary<string, string> m_dsnPdhSetupNodeToStringMap;

        /// <summary>
        /// Represents a collection of DSN to PDH path/index representations.
        /// </summary>
        private Dictionary<string, int> m_dsnPdhSetupNodeToIndexMap;

        /// <summary>
        /// Represents the collection of PDH path/string to index representations.
        /// </summary>
        private Dictionary<string, int> m_dsnPdhSetupPathToIndexMap;

        /// <summary>
        /// Represents the collection of index to path/string representations.
        /// </summary>
        private Dictionary<int, string> m_dsnPdhSetupIndexToPathMap;

        /// <summary>
        /// Provides the child node builder implemetation.
        /// </summary>
        private MuxGridNodeBuilder m_muxGridNodeBuilder;

        /// <summary>
        /// Represents the number of entries in the mux grid.
        /// </summary>
        private int m_count;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="muxGrid">Grid.</param>
        public MuxGridListViewItem(MuxGrid muxGrid)
        {
            // Only the path and index maps are created here; the node maps stay null until they
            // are supplied through SetNodeToStringMap and SetNodeToIndexMap, which should happen
            // before SetEntryList builds the grid.
            Guard.ThrowIfParamNull(muxGrid, "muxGrid");

            // initialize
            m_dsnPdhSetupPathToIndexMap = new Dictionary<string, int>();
            m_dsnPdhSetupIndexToPathMap = new Dictionary<int, string>();

            m_muxGrid = muxGrid;
        }

        #region IMuxGridListViewItem  - Control implementation

        /// <summary>
        /// Gets or sets the control enabled state.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return m_muxGrid.Enabled;
            }
            set
            {
                m_muxGrid.Enabled = value;
            }
        }
        /// <summary>
        /// Gets or sets the control visible state.
        /// </summary>
        public bool Visible
        {
            get
            {
                return m_muxGrid.Visible;
            }
            set
            {
                m_muxGrid.Visible = value;
            }
        }
        #endregion

        #region IListViewItem Members

        /// <summary>
        /// Sets the entry list for the ListView object.
        /// </summary>
        /// <param name="entreyList">Sets the list of entries for this object.</param>
        public void SetEntryList(IList<string> entreyList)
        {
            // The grid is built only once, on the first list that is not a single empty string;
            // later calls, and a list holding just one empty entry, only set Count to 0. An empty
            // list also throws here, because entreyList[0] is read.
            if (m_muxGridNodeBuilder == null && (entreyList.Count != 1 || entreyList[0] != string.Empty))
            {
                m_muxGridNodeBuilder = new MuxGridNodeBuilder(m_dsnPdhSetupNodeToStringMap, m_dsnPdhSetupNodeToIndexMap);
                m_dsnPdhSetupPathToIndexMap.Clear();
                m_dsnPdhSetupIndexToPathMap.Clear();
                int index = 0;
                foreach (string entry in entreyList)
                {
                    m_muxGridNodeBuilder.AddPath(entry);
                    // Dictionary.Add throws on a duplicate path, so every entry must be unique.
                    m_dsnPdhSetupPathToIndexMap.Add(entry, index);
                    m_dsnPdhSetupIndexToPathMap.Add(index, entry);
                    index++;
                }
                // The grid is filled only after every path has been added to the builder.
                m_muxGridNodeBuilder.FillMuxGrid(m_muxGrid);
                m_count = entreyList.Count;
            }
            else
            {
                m_count = 0;
            }
        }

        /// <summary>
        /// Gets or sets the index of the currently selected entry.
        /// </summary>
        public int SelectedEntryIndex
        {
            get
            {
                string muxGridPath = MuxGridNodeBuilder.ConvertPathToStringNotation(m_muxGrid.SelectedPath);
                if (m_dsnPdhSetupPathToIndexMap.ContainsKey(muxGridPath))
                {
                    return m_dsnPdhSetupPathToIndexMap[muxGridPath];
                }
                // A path with no known index reads as -1, the same value the setter treats as
                // "no selection".
                return -1;
            }
            set
            {
                // -1 leaves the grid selection unchanged; any other index that was never mapped
                // throws KeyNotFoundException.
                if (value != -1)
                {
                    m_muxGrid.SelectedPathString = m_dsnPdhSetupIndexToPathMap[value];
                }
            }
        }

        /// <summary>
        /// Gets or sets the text of the currently selected entry.
        /// </summary>
        public string SelectedEntryText
        {
            // The getter always returns an empty string whatever is selected; only the setter
            // reaches the grid.
            get { return string.Empty; }
            set // should not need setter in this particular control
            {
                m_muxGrid.SelectedPathString = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the list is in
        /// read-only mode.  Defaults to false.
        /// </summary>
        public virtual bool ReadOnly
        { get; set; }

        /// <summary>
        /// Provides an event raised when the current selection
        /// in the list has been changed.
        /// </summary>
        public event EventHandler SelectionChanged
        {
            // Subscribers are attached to the grid's own event, so the sender they receive is the
            // grid rather than this object.
            add { m_muxGrid.SelectedPathChanged += value; }
            remove { m_muxGrid.SelectedPathChanged -= value; }
        }

        /// <summary>
        /// Gets the number of items in the  list view.
        /// </summary>
        public int Count
        {
            get
            {
                return m_count;
            }
        }

        /// <summary>
        /// Provides the NodeToString map.
        /// </summary>
        /// <param name="nodeToStringMap">The node to string colleciton.</param>
        public void SetNodeToStringMap(Dictionary<string, string> nodeToStringMap)
        {
            m_dsnPdhSetupNodeToStringMap = nodeToStringMap;
        }

        /// <summary>
        /// Provides the NodeToIndex map.
        /// </summary>
        /// <param name="nodeToIndexMap">The node to index collection.</param>
        public void SetNodeToIndexMap(Dictionary<string, int> nodeToIndexMap)
        {
            m_dsnPdhSetupNodeToIndexMap = nodeToIndexMap;
        }
        #endregion
    }
}
