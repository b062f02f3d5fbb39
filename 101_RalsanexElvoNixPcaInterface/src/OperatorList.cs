namespace Ralsanex.ElvoNix.Pca.Interface {

    using System.Collections.Generic;

    /// <summary>
    /// Sorted list of operator.
    /// </summary>
    internal class OperatorList : IComparer<OperatorConfig> {

        private SortedList<OperatorConfig, string> m_list;

        /// <summary>
        /// Initializes a new instance of the <see cref="OperatorList"/> class.
        /// </summary>
        public OperatorList() {
            m_list = new SortedList<OperatorConfig, string>(this);
        }

        /// <summary>
        /// Gets or sets the <see cref="OperatorList"/> with the specified key.
        /// </summary>
        /// <value>
        /// The <see cref="OperatorConfig"/>.
        /// </value>
        public OperatorConfig this[string key] {
            get {
                int index = searchOperator(key);
                if (index <= -1)
                    return null;

                return m_list.Keys[index];
            }
            set {
                int index = searchOperator(key);
                if (index < 0) {
                    Add(value);
                    return;
                }

                m_list.Keys[index].OperatorId = value.OperatorId;
                m_list.Keys[index].FullName = value.FullName;
            }
        }

        /// <summary>
        /// Gets the operators.
        /// </summary>
        /// <value>The operators.</value>
        public List<OperatorConfig> Operators {
            get { return new List<OperatorConfig>(m_list.Keys); }
        }

        /// <summary>
        /// Gets the size of the list.
        /// </summary>
        /// <value>The size of the list.</value>
        public int Count {
            get { return m_list.Count; }
        }

        /// <summary>
        /// Gets the comparer.
        /// </summary>
        /// <value>The comparer.</value>
        public IComparer<OperatorConfig> Comparer {
            get { return this; }
        }

        /// <summary>
        /// Adds the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        public void Add(OperatorConfig key) {
            m_list.Add(key, key.OperatorId);
        }

        /// <summary>
        /// Removes the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>True if successfully removed.</returns>
        public bool Remove(OperatorConfig key) {
            return m_list.Remove(key);
        }

        /// <summary>
        /// Removes at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        public void RemoveAt(int index) {
            m_list.RemoveAt(index);
        }

        public bool ContainsId(string id) {
            return m_list.ContainsValue(id);
        }

        /// <summary>
        /// Determines whether the list contains the specified operator.
        /// </summary>
        /// <param name="key">The operator.</param>
        /// <returns>True if the operator is in the list.</returns>
        public bool ContainsOperator(OperatorConfig key) {
            return m_list.ContainsKey(key);
        }

        /// <summary>
        /// Cleans up the list.
        /// </summary>
        public void Clear() {
            m_list.Clear();
        }

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns>An enumerator</returns>
        public IEnumerator<OperatorConfig> GetEnumerator() {
            return m_list.Keys.GetEnumerator();
        }

        #region IComparer Members

        /// <summary>
        /// Compares the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns>
        /// Value Condition Less than zero<paramref name="x"/> is less than <paramref name="y"/>.
        /// Zero<paramref name="x"/> equals <paramref name="y"/>.Greater than zero<paramref name="x"/> is
        /// greater than <paramref name="y"/>.
        /// </returns>
        /// <remarks>
        /// Method for comparing two given objects, it was needed to set the name in lower case so it
        /// would be handled it in the right way when the objects would be compared.
        /// </remarks>
        public int Compare(OperatorConfig x, OperatorConfig y) {
            /// both arguments should not be null
            if (x == null || y == null) {
                return -1;
            }

            /// the x should be always "unknown" to be inserted in the bottom of the list.
            if (!m_isSearching) {
                if (x.OperatorId == "0" || y.OperatorId == "0")
                    return 1;
            }

            /// if the first name is different yet the second name is
            /// equivalent to the third it should enter the list
            /// (like in this case, we can have more than one 'VenusPlayer 2')
            if (!string.IsNullOrEmpty(y.OperatorId)
                && string.Compare(x.FullName, y.FullName, true) == 0
                && x.OperatorId != y.OperatorId)
                return 1;

            /// normal value to be returned, we are using the ignore case in case of
            /// having two strings that are similar on not case sensitives (like X and x)
            return string.Compare(x.FullName, y.FullName, true);
        }

        #endregion

        /// <summary>
        /// Searches the operator.
        /// </summary>
        /// <param name="Name">The name.</param>
        /// <returns>
        /// Returns the index of the position where the element was found.
        /// </returns>
        private int searchOperator(string Name) {
            m_isSearching = true;
            try {
                List<OperatorConfig> copy = new List<OperatorConfig>(m_list.Keys);
                return copy.BinarySearch(new OperatorConfig(string.Empty, Name), this);
            }
            finally {
                m_isSearching = false;
            }
        }

        public string searchOperatorbyID(string id, out int index) {
            m_isSearching = true;
            string opname = string.Empty;
            index = 0;
            try {
                List<OperatorConfig> copy = new List<OperatorConfig>(m_list.Keys);
                index = copy.FindIndex(player =>
                {
                    opname = player.FullName;
                    return player.OperatorId == id;
                });
            }
            finally {
                m_isSearching = false;
            }

            if (index != -1) {
                return opname;
            }
            return string.Empty;
        }

        #region privates Fields

        /// <summary>
        /// Indicates if the code is being executed.
        /// </summary>
        private bool m_isSearching;

        #endregion

    }
}
