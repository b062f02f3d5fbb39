namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    using System.Collections.Generic;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Threshold;
    using Ralsanex.Otdr.Threshold;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
    using Ralsanex.Olm.Cuif.Windows.Controls;
    /// <summary>
    /// Holds the public interface for the model.
    /// </summary>
    public interface IAppModel
    {
        /// <summary>
        /// Gets or sets adjusted application data.
        /// </summary>
        OlmData OlmData { get; set; }

        /// <summary>
        /// Gets default OLM data
        /// </summary>
        OlmData DefaultOlmData { get; }

        /// <summary>
        /// Gets or sets adjusted IOR.
        /// </summary> 
        double IOR { get; set; }

        /// <summary>
        /// Gets or sets adjusted back scatter.
        /// </summary>
        double BackScatter { get; set; }

        /// <summary>
        /// Gets or sets adjusted stage 1 splitter ratio.
        /// </summary>
        OLMAppModel.SplitterRatio Stage1SplitterRatio { get; set; }

        /// <summary>
        /// Gets or sets adjusted stage 2 splitter ratio
        /// </summary>
        OLMAppModel.SplitterRatio Stage2SplitterRatio { get; set; }

        /// <summary>
        /// Gets or sets adjusted stage 3 splitter ratio
        /// </summary>
        OLMAppModel.SplitterRatio Stage3SplitterRatio { get; set; }

        /// <summary>
        /// Gets or sets default stage 1 splitter ratio.
        /// </summary>
        OLMAppModel.SplitterRatio DefaultStage1SplitterRatio { get; set; }

        /// <summary>
        /// Gets or sets default stage 2 splitter ratio
        /// </summary>
        OLMAppModel.SplitterRatio DefaultStage2SplitterRatio { get; set; }

        /// <summary>
        /// Gets or sets default stage 3 splitter ratio
        /// </summary>
        OLMAppModel.SplitterRatio DefaultStage3SplitterRatio { get; set; }

        /// <summary>
        /// Gets or sets adjusted custom Identifiers.
        /// </summary>
        List<CustomIdentifier> CustomIdentifiers { get; set; }
        
        /// <summary>
        /// Gets or sets default custom Identifiers.
        /// </summary>
        List<CustomIdentifier> DefaultCustomIdentfiers { get; set; }

        /// <summary>
        /// Gets or sets adjusted thresholds for each wavelengths.
        /// </summary>
        Dictionary<string, BasicThreshold> Thresholds { get; set; }

        /// <summary>
        /// Gets default thresholds for each wavelengths.
        /// </summary> 
        Dictionary<string, BasicThreshold> DefaultThreshold { get; }

        /// <summary>
        /// Gets the Supported wavelengths
        /// </summary>
        List<string> SupportedWavelengths { get; }

        /// <summary>
        /// Gets or sets the minimum value of the expected link length.
        /// </summary>
        ThresholdValue LinkLengthMin { get; set; }

        /// <summary>
        /// Gets or sets the maximum value of the expected link length.
        /// </summary>
        ThresholdValue LinkLengthMax { get; set; }

        /// <summary>
        /// Gets default minimum value of the expected link length.
        /// </summary>
        ThresholdValue DefaultLinkLengthMin { get; set; }

        /// <summary>
        /// Gets default maximum value of the expected link length.
        /// </summary>
        ThresholdValue DefaultLinkLengthMax { get; set; }

        /// <summary>
        /// Makes the default setup path.
        /// </summary>
        /// <returns>Full default setup path</returns>
        string GetSetupPath();

        /// <summary>
        /// Saves the setup for the model.
        /// </summary>
        /// <param name="fileName">the file name where the information will be saved.</param>
        /// <returns>True for success. False for failure.</returns>
        bool SaveSetup(string fileName);

        /// <summary>
        /// Gets the current data path.
        /// </summary>
        /// <returns>The current data path.</returns>
        string GetDataPath();

        /// <summary>
        /// To get the default data path
        /// </summary>
        /// <returns>returns default data path</returns>
        string GetDefaultDataPath();

        /// <summary>
        /// Saves the data path.
        /// </summary>
        /// <param name="dataPath">the full path where the data file will be saved.</param>
        /// <returns>True for success. False for failure.</returns>
        bool SaveDataPath(string dataPath);

        /// <summary>
        /// Get Data Path For Preferences
        /// </summary>
        /// <returns>returns data path for file</returns>
        string GetDataPathForPreferences();

        /// <summary>
        /// Set Config To Measure
        /// </summary>
        void SetConfigToMeasure();

        /// <summary>
        /// Gets the current report data path.
        /// </summary>
        /// <returns>The current report data path.</returns>
        string GetReportDataPath();

        /// <summary>
        /// Saves the report data path.
        /// </summary>
        /// <param name="reportdataPath">the full path where the report data file will be saved.</param>
        /// <returns>True for success. False for failure.</returns>
        bool SaveReportDataPath(string reportdataPath);
    }
}
