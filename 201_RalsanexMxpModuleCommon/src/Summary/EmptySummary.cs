/*
 * Builds a summary that carries test identity and one result blob but no measurements. The
 * constructor passes the summary name to SummaryBase and then fills the tree straight away, so the
 * object is complete once constructed. BuildSummary takes the test-summary and test-info nodes
 * from the base class and fills them in turn: first the test-information fields, then an empty
 * test-parameters node, then a test-result node. That test-result node holds empty fixed and
 * variable results plus the blob entry built from the metadata file name.
 */
using System.Xml;

namespace Ralsanex.Mxp.Module.Common.Summary
{
    public class EmptySummary : SummaryBase
    {
        public EmptySummary(string summaryName, Metadata metadata, string testName, string version, string minorVersion, string extensionType) : base(summaryName)
        {
            BuildSummary(metadata, testName, version, minorVersion, extensionType);
        }

        private void BuildSummary(Metadata metadata, string testName, string version, string minorVersion, string extensionType)
        {
            var testSummaryNode = GetTestSummaryNode();
            var testInfoNode = GetTestInfoNode(testSummaryNode);
            // metadata must not be null, because FileName is read from it with no check. The same
            // name is used both as the file-name field and for the result blob.
            var filename = metadata.FileName;
            BuildTestInfo(testInfoNode, filename, testName, version, minorVersion);
            BuildParameters(testInfoNode);
            BuildResults(testInfoNode, filename, extensionType);
        }

        private void BuildTestInfo(
            XmlNode testInfoNode,
            string filename,
            string testName, string version, string minorVersion)
        {
            var testInformationNode = GetTestInformationNode(testInfoNode);
            AddTestInfoElement(testInformationNode, Constants.XML_TEST_NAME, testName);
            AddTestInfoElement(testInformationNode, Constants.XML_MAJOR_NBR, version);
            AddTestInfoElement(testInformationNode, Constants.XML_MINOR_NBR, minorVersion);
            // Only the test name, both versions, operator-id and file-name get values; every other
            // field here is written with an empty string.
            AddTestInfoElement(testInformationNode, Constants.XML_UNIT_SERIAL_NUMBER, string.Empty);
            AddTestInfoElement(testInformationNode, Constants.XML_CUSTOMER_NAME, string.Empty);
            AddTestInfoElement(testInformationNode, Constants.XML_JOB_ID, string.Empty);
            AddTestInfoElement(testInformationNode, Constants.XML_CONTRACTOR_NAME, string.Empty);
            AddTestInfoElement(testInformationNode, Constants.XML_OPERATOR_ID, Constants.OPERATOR_ID);
            AddTestInfoElement(testInformationNode, Constants.XML_COMMENT, string.Empty);
            AddTestInfoElement(testInformationNode, Constants.XML_FILE_NAME, filename);
            AddTestInfoElement(testInformationNode, Constants.XML_TIME_STAMP, string.Empty);

            //OPMTPY (just to be the same as previous versions)
            AddTestInfoElement(testInformationNode, Constants.XML_OPERATOR, string.Empty);
            // None of these names has its own case in XmlStructureValidation. Its default branch
            // still accepts any element whose parent is test-information, so these pass
            // validation.
            AddTestInfoElement(testInformationNode, Constants.XML_OPERATOR_B, string.Empty);
            AddTestInfoElement(testInformationNode, Constants.XML_CABLE_ID, string.Empty);
            AddTestInfoElement(testInformationNode, Constants.XML_FIBER_ID, string.Empty);
            AddTestInfoElement(testInformationNode, Constants.XML_LOCATION, string.Empty);
            AddTestInfoElement(testInformationNode, Constants.XML_LOCATION_B, string.Empty);
            AddTestInfoElement(testInformationNode, Constants.XML_CONNECTOR_ID, string.Empty);
            AddTestInfoElement(testInformationNode, Constants.XML_SUBSET_ID, string.Empty);
            AddTestInfoElement(testInformationNode, Constants.XML_UNIT_ID, string.Empty);
            AddTestInfoElement(testInformationNode, Constants.XML_UNIT_ID_B, string.Empty);
            AddTestInfoElement(testInformationNode, Constants.XML_UNIT_SERIAL_NUMBER_B, string.Empty);            
        }

        private void BuildParameters(XmlNode testInfoNode)
        {
            GetTestParametersNode(testInfoNode); // create node
        }

        private void BuildResults(XmlNode testInfoNode, string filename, string extensionType)
        {
            var testResultNode = GetTestResultNode(testInfoNode);
            // fixed-results and variable-results are requested before the blob, so all three sit
            // under the same test-result node. Their returned nodes are not used.
            GetFixedResultsNode(testResultNode); // create node
            GetVariableResultsNode(testResultNode); // create node
            BuildVariableResultsBlob(testResultNode, filename, extensionType);
        }

        private void BuildVariableResultsBlob(XmlNode testResultNode, string filename, string extensionType)
        {
            var variableResultsBlobNode = GetVariableResultsBlobNode(testResultNode);
            AddResultBlobNode(variableResultsBlobNode, extensionType, filename);
        }
    }
}
