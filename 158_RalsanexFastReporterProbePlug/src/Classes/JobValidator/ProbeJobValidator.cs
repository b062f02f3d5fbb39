/*
 * Holds the settings a probe job is checked against: test equipment information, test parameters,
 * thresholds and a pass/fail verdict. They can be filled from a reference test file, from a FIP
 * XML node, or from built-in defaults. When defaults are restored, a loaded reference file
 * (TestFile) is used before a loaded XML node (FipNode), and built-in values are used only when
 * neither is set. SaveXml writes the four parts into one FIP document, and LoadFromXml reads them
 * back by the same child element names.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using System.Xml;
using Ralsanex.FastReporter.ProbePlug.Properties;

namespace Ralsanex.FastReporter.ProbePlug.Classes.JobValidator
{
    public class ProbeJobValidator
    {

        #region Properties

        public TestEquipmentInformation TestEquipmentInformation { get; set; }
        public TestParameters TestParameters { get; set; }

        /// <summary>
        /// Set only by LoadFromRefrenceFile and cleared by UpdateToDefaultValues; while it is
        /// non-null, the SetDefault methods reload from it first.
        /// </summary>
        public ITestFile TestFile { get; private set; }
        public Thresholds Thresholds { get; set; }
        public PassFailVerdict PassFailVerdict { get; set; }
        /// <summary>
        /// Second source for the SetDefault methods, used only when TestFile is null; LoadFromXml
        /// sets it only for a non-null node.
        /// </summary>
        public XmlNode FipNode { get; set; }

        public bool Validate { get; internal set; }
        #endregion

        /// <summary>
        /// Creates the four parts up front so the load and save methods have objects to update;
        /// with no source loaded yet, defaults come from built-in values.
        /// </summary>
        public ProbeJobValidator()
        {
            this.TestEquipmentInformation = new TestEquipmentInformation();
            this.TestParameters = new TestParameters();
            this.Thresholds = new Thresholds();
            this.PassFailVerdict = new PassFailVerdict();
        }

        #region public methods

        #region load validator
        /// <summary>
        /// Test parameters come only from the TestParameter group of the first measurement's
        /// ProbeSummaryPage entry, while equipment information and thresholds are read from the
        /// whole file; the verdict is left as it was.
        /// </summary>
        public void LoadFromRefrenceFile(ITestFile testFile)
        {
            this.TestFile = testFile;
            Groups summaryGroup = testFile.Measurements[0].MeasurementData["ProbeSummaryPage"];
            Group testSetting = summaryGroup.GroupsList[Resources.TestSettings];
            Group testParameterGroup = summaryGroup.GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.TestParameter];
            this.TestEquipmentInformation.UpdateTestEquipmentInformation(testFile);
            this.TestParameters.UpdateTestParameters(testParameterGroup);
            this.Thresholds.UpdateThresholds(testFile);
        }

        /// <summary>
        /// With TestFile cleared, defaults come from FipNode if an XML node was loaded, otherwise
        /// from built-in values; passing false keeps the current validate flags.
        /// </summary>
        internal void UpdateToDefaultValues()
        {
            this.TestFile = null;
            this.SetDefaultTestEquipmentInformation(false);
            this.SetDefaultTestParameter(false);
            this.Thresholds.UpdateThresholds(this.TestFile);
        }

        /// <summary>
        /// When resetValidates is true, flags are restored from the FIP node's
        /// TestEquipmentInformation element if one is loaded, otherwise through the parameterless
        /// ResetValidates.
        /// </summary>
        public void SetDefaultTestEquipmentInformation(bool resetValidates)
        {
            if (this.TestFile != null)
                this.TestEquipmentInformation.UpdateTestEquipmentInformation(this.TestFile);
            else if (this.FipNode != null)
            {
                this.TestEquipmentInformation.UpdateTestEquipmentInformation(this.FipNode.SelectSingleNode("TestEquipmentInformation"));
            }
            else
                this.TestEquipmentInformation.UpdateTestEquipmentInformation();

            if (resetValidates)
            {
                if (this.FipNode != null)
                    this.TestEquipmentInformation.ResetValidates(this.FipNode.SelectSingleNode("TestEquipmentInformation"));
                else this.TestEquipmentInformation.ResetValidates();
            }
        }

        /// <summary>
        /// Restoring from a source goes through the full loaders, so equipment information and
        /// thresholds are reloaded too (and the verdict when the source is XML), not just the
        /// parameters.
        /// </summary>
        public void SetDefaultTestParameter(bool resetValues)
        {
            if (this.TestFile != null)
            {
                this.LoadFromRefrenceFile(this.TestFile);
            }
            else if (this.FipNode != null)
            {
                this.LoadFromXml(this.FipNode);
            }
            else
                this.TestParameters.UpdateTestParameters(resetValues);

            if (resetValues)
            {
                if (this.FipNode != null)
                    this.LoadValidateStateOfParameters(this.FipNode);
                else
                {
                    // With no XML to read flags from, the group flag and every parameter flag
                    // become checked.
                    this.TestParameters.Validate = true;
                    this.TestParameters.ConfigurationName.Validate = true;
                    this.TestParameters.ConnectorType.Validate = true;
                    this.TestParameters.FiberType.Validate = true;
                    this.TestParameters.PolishingType.Validate = true;
                    this.TestParameters.CladdingDiameter.Validate = true;
                    this.TestParameters.AnalysisMode.Validate = true;
                }
            }
        }

        /// <summary>
        /// A null node is ignored and leaves the previous FipNode in place; loading the parameters
        /// rewrites some Value texts inside this node.
        /// </summary>
        public void LoadFromXml(XmlNode fipNode)
        {
            if (fipNode != null)
            {
                this.FipNode = fipNode;
                this.TestEquipmentInformation.UpdateTestEquipmentInformation(fipNode.SelectSingleNode("TestEquipmentInformation"));
                this.TestParameters.UpdateTestParameters(fipNode.SelectSingleNode("TestParameters"));
                this.Thresholds.UpdateThresholds(fipNode.SelectSingleNode("AnalysisSetup"));
                this.PassFailVerdict.UpdatePassFailVerdict(fipNode.SelectSingleNode("Verdict"));
            }
        }

        private void LoadValidateStateOfParameters(XmlNode fipNode)
        {
            if (fipNode != null)
            {
                this.TestParameters.UpdateValidateStates(fipNode.SelectSingleNode("TestParameters"));
            }
        }

        #endregion

        #region save validator

        /// <summary>
        /// Appends equipment, parameters, thresholds and verdict under a FIP root in that order;
        /// any exception returns null instead of a partial document, so callers must check for
        /// null.
        /// </summary>
        internal XmlDocument SaveXml()
        {
            XmlDocument xmlDoc = null;
            try
            {
                xmlDoc = new XmlDocument();
                xmlDoc.LoadXml("<FIP></FIP>");
                this.TestEquipmentInformation.SaveTestEquipmentInformation(xmlDoc, xmlDoc.DocumentElement);
                this.TestParameters.SaveTestParameters(xmlDoc, xmlDoc.DocumentElement);
                this.Thresholds.SaveThresholds(xmlDoc, xmlDoc.DocumentElement);
                this.PassFailVerdict.SaveVerdictInformation(xmlDoc, xmlDoc.DocumentElement);
            }
            catch
            {
                xmlDoc = null;
            }
            return xmlDoc;
        }

        #endregion

        #endregion
    }
}
