namespace Ralsanex.ElvoNix.Pca.Interface {

    using System.Globalization;

    /// <summary>
    /// Operator Configuration
    /// </summary>
    internal class OperatorConfig {

        /// <summary>
        /// Initializes a new instance of the <see cref="OperatorConfig"/> class.
        /// </summary>
        public OperatorConfig() {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OperatorConfig"/> class.
        /// </summary>
        /// <param name="firstName">The first name.</param>
        /// <param name="lastName">The last name.</param>
        /// <param name="id">The id.</param>
        public OperatorConfig(string firstName, string lastName, string id) {
            m_firstName = firstName;
            m_id = id;
            m_lastName = lastName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OperatorConfig"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="fullname">The full name.</param>
        public OperatorConfig(string id, string fullname) {
            m_firstName = fullname;
            m_id = id;
        }

        /// <summary>
        /// Gets the first name.
        /// </summary>
        /// <value>The first name.</value>
        public string FirstName {
            get { return m_firstName; }
            set { m_firstName = value; }
        }

        /// <summary>
        /// Gets the last name.
        /// </summary>
        /// <value>The last name.</value>
        public string LastName {
            get { return m_lastName; }
            set { m_lastName = value; }
        }

        /// <summary>
        /// Gets the operator id.
        /// </summary>
        /// <value>The operator id.</value>
        public string OperatorId {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// Gets the full name of the operator.
        /// </summary>
        /// <value>The full name.</value>
        public string FullName {
            get {
                m_fullname = string.Format(CultureInfo.CurrentCulture, "{0} {1}",
                    m_firstName, m_lastName);
                return m_fullname.Trim();
            }
            set { m_fullname = value; }
        }

        private string getFullName() {
            return string.Format(CultureInfo.CurrentCulture, "{0} {1}",
                m_firstName, m_lastName);
        }

        public const string OPERATOR_NOT_IN_LIST_ID = "0";
        public const string OPERATOR_NOT_IN_LIST = "Unknown Operator";

        private string m_firstName;
        private string m_lastName;
        private string m_id;
        private string m_fullname;
    }
}
