namespace Ralsanex.ElvoNix.Pca.Interface {

    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.IO;

    /// <summary>
    /// Concrete object of the IPCA Service
    /// </summary>
    internal class PCAService : IPCAService {

        public static PCAService Instance {
            get {
                if (m_instance == null) {
                    /// critical code section
                    lock (m_sync) {
                        if (m_instance == null) {
                            m_instance = new PCAService();
                        }
                    }
                }
                return m_instance;
            }
        }

        #region IPCAService Members

        /// <summary>
        /// Gets a value indicating whether ElvoNix support is enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if ElvoNix support is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsElvoNixEnabled {
            get {
                return ElvoNixEnvironmentHelper.GetElvoNixEnvironment();
            }
        }

        /// <summary>
        /// Gets the path where the acquired data should be saved.
        /// </summary>
        /// <value>The path where the acquired data should be saved.</value>
        public string FilePath {
            get {
                const string message = "ElvoNix environment is not available";
                string filepath = string.Empty;

                /// Check if the Location is not set, which means that the service is not installed.
                /// Then try to get from defaults.
                if (string.IsNullOrEmpty(RegistryHelper.GetLocation())) {
                    /// Get the filepath from the default environment. This is temporary until all releases uses the new environment
                    filepath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
					filepath = Path.Combine(filepath, @"DORLEREX\ECC\Upload\Automatic\");
                }
                else {
                    /// The data is already in elvonix since the service is installed correctly.
                    filepath = RegistryHelper.GetLocation();
                }

                /// Check if the directory exists.
                /// This is the case when the service is not installed correctly, it will raise an exception.
                if (!Directory.Exists(filepath)) {
                    throw new ApplicationException(message);
                }

                /// the resulted path is correct ? just hold it
                m_filePath = filepath;

                return m_filePath;
            }
        }

        /// <summary>
        /// Gets or sets the Operator Name.
        /// </summary>
		public string OperatorName {
			get {
				/// Check if the current operator is set already, if not query the registry for the current operator name.
				if (string.IsNullOrEmpty(m_operator)) {
					string id = string.Empty;
					m_operator = RegistryHelper.GetSelectedOperator(out id);
				}
				return m_operator;
			}
			set {
				/// The Operatorname can not be set if the PCA is already running.
				if (!IsInsidePCA) {
                    bool success = RegistryHelper.SetSelectedOperatorID(value);
                    if (success) {
                        /// save the new operator name in memory.
                        m_operator = value;

                        /// notify any subscriber about the change.
                        if (m_handler != null) {
                            int operatorID = -1;
                            string id = string.Empty;
                            string name = RegistryHelper.GetSelectedOperator(out id);
                            if (!string.IsNullOrEmpty(id)) {
                                operatorID = Int32.Parse(id, CultureInfo.InvariantCulture);
                            }

                            m_handler(this, new OperatorChangeEventArgs(operatorID, name));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the ElvoNix Operator ID.
        /// </summary>
        /// <value>The operator ID.</value>
        public string OperatorID {
            get {
                string id;
                RegistryHelper.GetSelectedOperator(out id);
                if (string.IsNullOrEmpty(id)) {
                    return RegistryHelper.DEFAULT_OPERATOR_ID;
                }
                return id;
            }
        }

        /// <summary>
        /// Gets the operator list.
        /// </summary>
        /// <value>The operator list.</value>
        public Collection<string> OperatorList {
            get {
                /// Gets the operator list from the registry
                OperatorList opList = RegistryHelper.GetOperatorList();

                /// create the list of the operator list.
                Collection<string> list = new Collection<string>();
                foreach (OperatorConfig oper in opList) {
                    list.Add(oper.FullName);
                }

                return list;
            }
        }

        /// <summary>
        /// Registers for event operator changing event.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public void RegisterEvent(EventHandler<OperatorChangeEventArgs> handler) {
            if (handler != null) {
                m_handler += handler;
            }
        }

        /// <summary>
        /// Unregister the handler with the specified handler.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public void UnregisterEvent(EventHandler<OperatorChangeEventArgs> handler) {
            if (handler != null) {
                m_handler -= handler;
            }
        }

        #endregion

        #region Public Property

        /// <summary>
        /// Gets or sets a value indicating whether inside the PCA.
        /// </summary>
        /// <value>
        /// <c>true</c> if the PCA variant the controls this dll is running; otherwise, <c>false</c>.
        /// </value>
        internal bool IsInsidePCA {
            get { return m_isInsidePCA; }
            set { m_isInsidePCA = value; }
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Delegate for operator change
        /// </summary>
        private event EventHandler<OperatorChangeEventArgs> m_handler;

        #endregion

        #region Private Constructor

        /// <summary>
        /// Prevents a default instance of the <see cref="PCAService"/> class from being created.
        /// </summary>
        private PCAService() {

        }

        #endregion

        #region Private Fields

        /// <summary>
        /// The singleton instance.
        /// </summary>
        private static PCAService m_instance;

        /// <summary>
        /// Object used to make it thread safe.
        /// </summary>
        private static object m_sync = new object();

        /// <summary>
        /// The path of the file.
        /// </summary>
        private string m_filePath = string.Empty;

        /// <summary>
        /// The operator.
        /// </summary>
        private string m_operator = string.Empty;

        /// <summary>
        /// Flag that indicates if this library is contained in the PCA.
        /// </summary>
        private bool m_isInsidePCA;

        #endregion

    }
}
