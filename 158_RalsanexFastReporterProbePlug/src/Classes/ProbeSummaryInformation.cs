/*
 * Builds the summary shown for one probe measurement as two groups of read-only fields. Results
 * holds the analysis software version, and Test Parameters holds the setup name, connector, fiber,
 * polishing, cladding diameter and analysis mode. The runtime type of the measurement's reader
 * object decides what is filled. CmaxV2Measure and CmaxV2MultiMeasures3Images supply values, while
 * any other object gets an empty version and a Test Parameters group without fields. The groups
 * are built once, in the constructor, and GetSummaryGroups returns that collection.
 */
using Ralsanex.Fip.Models;

using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ProbePlug.Properties;



namespace Ralsanex.FastReporter.ProbePlug.Classes
{
    /// <summary>
    /// Class to host the probe result information
    /// </summary>
    internal class ProbeSummaryInformation
    {
        /// <summary>
        /// Filled once by the constructor; GetSummaryGroups hands out this same collection, so a
        /// caller that changes it changes the summary.
        /// </summary>
        private readonly GroupCollection summaryGroupCollection = new();

        /// <summary>
        /// Group order is fixed: Results first, then Test Parameters.
        /// </summary>
        public ProbeSummaryInformation(IMeasurement probeMeasure)
        {
            summaryGroupCollection.Add(BuildResultInfo(probeMeasure));
            summaryGroupCollection.Add(BuildTestParameterInfo(probeMeasure));
        }

        /// <summary>
        /// Result group
        /// </summary>
        /// <param name="probeMeasure">probemeasure data</param>
        /// <returns>Result group</returns>
        private Group BuildResultInfo(IMeasurement probeMeasure)
        {
            return new Group(Common.Properties.Resources.Results, GetResultTableAnalysisVersion(probeMeasure));
        }

        /// <summary>
        /// measurement information
        /// </summary>
        /// <param name="probeMeasure">probemeasure data</param>
        /// <returns>field collection</returns>
        private FieldCollection GetResultTableAnalysisVersion(IMeasurement probeMeasure)
        {
            FieldCollection measurementInformation = new();
            // Only CmaxV2Measure and CmaxV2MultiMeasures3Images supply a version. Any other
            // object, null included, falls to default and gets one field with an empty version, so
            // the Results group always has exactly one row.
            switch (probeMeasure.MeasurementReaderObject)
            {
                case CmaxV2Measure measure:
                    measurementInformation.Add(GetAnalysisVersion(measure?.AnalysisSoftwareVersion, "AnalysisVersion", Properties.Resources.AnalysisVersion));
                    break;
                case CmaxV2MultiMeasures3Images multiMeasure:
                    measurementInformation.Add(GetAnalysisVersion(multiMeasure.AnalysisSoftwareVersion, "AnalysisVersion", Properties.Resources.AnalysisVersion));
                    break;
                default:
                    measurementInformation.Add(GetAnalysisVersion(string.Empty, "AnalysisVersion", Properties.Resources.AnalysisVersion));
                    break;
            }
            return measurementInformation;
        }

        /// <summary>
        /// return the analysis version in field format 
        /// </summary>
        /// <param name="strAnalysisVersion">analysis version</param>
        /// <param name="name">field name</param>
        /// <param name="caption">field caption</param>
        /// <returns>field type of analysis version</returns>
        private static Field GetAnalysisVersion(string strAnalysisVersion, string name, string caption)
        {
            return new Field(name, caption, strAnalysisVersion) { IsReadOnly = true };
        }

        /// <summary>
        /// Test Parameter group
        /// </summary>
        /// <param name="probeMeasure">probemeasure data</param>
        /// <returns>Test Parameter group</returns>
        private Group BuildTestParameterInfo(IMeasurement probeMeasure)
        {
            // All values start empty, so anything that is not found shows as an empty field rather
            // than null.
            string analysisSetupName = string.Empty, analysisSetupFiberType = string.Empty;
            string analysisSetupPolishingType = string.Empty;
            string analysisSetupAnalysisSensitivityMode = string.Empty;
            string claddingDiameterString = string.Empty;
            string connectorType = string.Empty;

            FieldCollection measurementInformation = new();
            // Any other reader object type gets a Test Parameters group with no fields at all,
            // unlike Results, which always holds a version field.
            if (probeMeasure.MeasurementReaderObject is not CmaxV2MultiMeasures3Images && probeMeasure.MeasurementReaderObject is not CmaxV2Measure)
            {
                return new Group(Common.Properties.Resources.TestParameter, measurementInformation);
            }

            // The connector type comes only from a ProbeMeasurement, independent of the reader
            // object; other IMeasurement types leave it empty.
            if (probeMeasure is ProbeMeasurement probeMeasurement)
            {
                connectorType = ProbeFileProcessing.GetConnectorType(probeMeasurement.ConnectorType);
            }

            // Both branches read the same setup values. A null AnalysisSetup skips them and leaves
            // every setup field empty, while the connector type may still be filled.
            if (probeMeasure.MeasurementReaderObject is CmaxV2MultiMeasures3Images multiMeasure && multiMeasure.AnalysisSetup != null)
            {
                analysisSetupName = multiMeasure.AnalysisSetup.Name;
                // A FactoryCalibrated sensitivity mode is left blank; only other modes are shown.
                if (multiMeasure.AnalysisSetup.AnalysisSensitivityMode != AnalysisSensitivityMode.FactoryCalibrated)
                {
                    analysisSetupAnalysisSensitivityMode = ProbeFileProcessing.GetAnalysisMode(multiMeasure.AnalysisSetup.AnalysisSensitivityMode);
                }

                analysisSetupFiberType = ProbeFileProcessing.GetFiberType(multiMeasure.AnalysisSetup.FiberType);
                analysisSetupPolishingType = ProbeFileProcessing.GetPolishingType(multiMeasure.AnalysisSetup.PolishingType);
                // The cladding size is shown with a micron suffix, e.g. 125 gives "125 µm".
                claddingDiameterString = multiMeasure.AnalysisSetup.CladdingSize.ToString() + " µm";
            }
            else if (probeMeasure.MeasurementReaderObject is CmaxV2Measure cmaxV2Measure && cmaxV2Measure.AnalysisSetup != null)
            {
                analysisSetupName = cmaxV2Measure.AnalysisSetup.Name;
                if (cmaxV2Measure.AnalysisSetup.AnalysisSensitivityMode != AnalysisSensitivityMode.FactoryCalibrated)
                {
                    analysisSetupAnalysisSensitivityMode = ProbeFileProcessing.GetAnalysisMode(cmaxV2Measure.AnalysisSetup.AnalysisSensitivityMode);
                }

                analysisSetupFiberType = ProbeFileProcessing.GetFiberType(cmaxV2Measure.AnalysisSetup.FiberType);
                analysisSetupPolishingType = ProbeFileProcessing.GetPolishingType(cmaxV2Measure.AnalysisSetup.PolishingType);
                claddingDiameterString = cmaxV2Measure.AnalysisSetup.CladdingSize.ToString() + " µm";
            }

            // Replaces the empty collection created above with the six gathered values.
            measurementInformation = GetTestParameterTableInformation(analysisSetupName, analysisSetupAnalysisSensitivityMode, analysisSetupFiberType, analysisSetupPolishingType, claddingDiameterString, connectorType);
            return new Group(Common.Properties.Resources.TestParameter, measurementInformation);
        }

        /// <summary>
        /// Get the test parameter table information
        /// </summary>
        /// <param name="analysisSetupName">analysis setup name</param>
        /// <param name="analysisSetupAnalysisSensitivityMode">analysis setup analysis sensitivity mode</param>
        /// <param name="analysisSetupFiberType">analysis setup fiber type</param>
        /// <param name="analysisSetupPolishingType">analysis setup polishing type</param>
        /// <param name="claddingDiameterString">cladding diameter string</param>
        /// <param name="connectorType">connector type</param>
        /// <returns>field collection to show the information</returns>
        private static FieldCollection GetTestParameterTableInformation(string analysisSetupName, string analysisSetupAnalysisSensitivityMode, string analysisSetupFiberType, string analysisSetupPolishingType, string claddingDiameterString, string connectorType)
        {
            FieldCollection measurementInformation = new();
            // Rows appear in this fixed order: configuration name, connector, fiber, polishing,
            // cladding diameter, analysis mode; each first argument is the field name and each
            // second one its caption.
            measurementInformation.Add(GetTestParameterFields("CONFIGURATIONNAME", Properties.Resources.ConfigurationName, analysisSetupName));
            measurementInformation.Add(GetTestParameterFields("CONNECTORTYPE", Properties.Resources.ConnectorType, connectorType));
            measurementInformation.Add(GetTestParameterFields("FIBERTYPE", Properties.Resources.FiberType, analysisSetupFiberType));
            measurementInformation.Add(GetTestParameterFields("POLISHINGTYPE", Properties.Resources.PolishingType, analysisSetupPolishingType));
            measurementInformation.Add(GetTestParameterFields("CLADDINGTYPE", Properties.Resources.CladdingDiameter, claddingDiameterString));
            measurementInformation.Add(GetTestParameterFields("Analysis mode", Properties.Resources.AnalysisMode, analysisSetupAnalysisSensitivityMode));
            return measurementInformation;
        }
        /// <summary>
        /// Creates a read only test parameter field.
        /// </summary>
        /// <param name="name">the name</param>
        /// <param name="caption">the caption</param>
        /// <param name="value">the value</param>
        /// <returns>read only field</returns>
        private static Field GetTestParameterFields(string name, string caption, string value)
        {
            return new Field(name, caption, value) { IsReadOnly = true };
        }


        /// <summary>
        /// To get the summary groups for Probe measurement
        /// </summary>
        /// <returns>summary groups</returns>
        public GroupCollection GetSummaryGroups()
        {
            // Returns the collection built in the constructor, not a new one, so repeated calls
            // share it.
            return summaryGroupCollection;
        }
    }
}
