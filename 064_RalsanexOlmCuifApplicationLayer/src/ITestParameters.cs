namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    /// <summary>
    /// Model for test specific data
    /// </summary>
    internal interface ITestParameters
    {
        #region Properties

        /// <summary>
        /// Gets or sets receive wave length port
        /// </summary>
        OLMTestParameters.EPort Port { get; set; }

        /// <summary>
        /// Gets or sets the wavelength to be test for OLM.
        /// </summary>
        string OlmWavelength { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether launch fiber is set on test config file
        /// </summary>
        bool LaunchFiber { get; set; }
       
        /// <summary>
        /// Gets or sets launch fiber value
        /// </summary>
        double LaunchFiberValue { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether recieve fiber is set on test config file
        /// </summary>
        bool ReceiveFiber { get; set; }
        
        /// <summary>
        /// Gets or sets recieve fiber value
        /// </summary>
        double ReceiveFiberValue { get; set; }

        /// <summary>
        /// To get or set default Launch fiber flag
        /// </summary>
        bool DefaultLaunchFiber { get; set; }

        /// <summary>
        /// To get or set default launch fiber value
        /// </summary>
        double DefaultLaunchFiberValue { get; set; }

        /// <summary>
        /// To get or set default Receive fiber flag
        /// </summary>
        bool DefaultReceiveFiber { get; set; }

        /// <summary>
        /// To get or set default Receive fiber value
        /// </summary>
        double DefaultReceiveFiberValue { get; set; }

        #endregion

        /// <summary>
        /// Saves the test parameters
        /// </summary>
        /// <returns>true for save success, false otherwise</returns>
        bool SaveTestParameters();
        
        /// <summary>
        /// Function to build default data path.
        /// </summary>
        /// <returns>getTestParametersPath</returns>
        string GetTestParametersPath();
        
        /// <summary>
        /// Load the Test Parameter with the selected filename
        /// </summary>
        /// <param name="filename">File Name</param>
        void LoadTestParameters(string filename);
        
        /// <summary>
        /// Templates for setting default values
        /// </summary>
        void SetDefaultValues();
    }
}
