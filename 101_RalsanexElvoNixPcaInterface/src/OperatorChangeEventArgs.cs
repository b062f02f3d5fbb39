namespace Ralsanex.ElvoNix.Pca.Interface {

    using System;

    /// <summary>
    /// Event data sent when the selected operator changes.
    /// </summary>
    public class OperatorChangeEventArgs : EventArgs {

        /// <summary>
        /// Initializes a new instance of the <see cref="OperatorChangeEventArgs"/> class.
        /// </summary>
        /// <param name="id">The operator id.</param>
        /// <param name="operatorName">The operator name.</param>
        public OperatorChangeEventArgs(int id, string operatorName) {
            m_OperatorID = id;
            m_OperatorName = operatorName;
        }

        /// <summary>
        /// Gets or sets the operator name.
        /// </summary>
        /// <value>The operator name.</value>
        public string OperatorName {
            get { return m_OperatorName; }
            set { m_OperatorName = value; }
        }

        /// <summary>
        /// Gets or sets the operator id.
        /// </summary>
        /// <value>The operator id.</value>
        public int OperatorID {
            get { return m_OperatorID; }
            set { m_OperatorID = value; }
        }

        private string m_OperatorName;
        private int m_OperatorID;
    }
}
