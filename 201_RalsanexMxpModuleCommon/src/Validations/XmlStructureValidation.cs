/*
 * Checks the nesting of summary XML files and collects each problem as a failure diagnostic.
 * PerformStructureValidation loads each listed file that exists and finds every test-info element
 * at any depth. It hands each one to ValidateAllTagsInXmlFile, which walks the subtree depth-first
 * and asks ValidateNodeStructure whether each node's name is allowed under its parent's name. Only
 * the first bad node of each test-info subtree is reported, and load or parse failures are
 * reported as well. Diagnostics is created once in the constructor and only appended to, so
 * running twice on one instance repeats every entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Ralsanex.Mxp.Module.Common.Properties;
using Ralsanex.Mxp.Module.Common.Summary;

namespace Ralsanex.Mxp.Module.Common.Validations
{
    public class XmlStructureValidation
    {
        /// <summary>
        /// Only DisplayResults is read from these settings, and it is passed into each diagnostic.
        /// </summary>
        private readonly SummaryValidationSettings settings;
        /// <summary>
        /// The list is kept by reference, so changes made to it before PerformStructureValidation
        /// runs are seen there.
        /// </summary>
        private readonly List<string> summaryXmlFilesPathList;

        public event EventHandler StepProcessed;

        /// <summary>
        /// Raises the <see cref="StepProcessed"/> event.
        /// </summary>
        protected virtual void OnStepProcessed(EventArgs e)
        {
            if (StepProcessed != null)
                StepProcessed(this, e);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlStructureValidation"/> class.
        /// </summary>
        /// <param name="setting">The setting.</param>
        /// <param name="summaryXmlFilesPathList">The summary XML files path list.</param>
        public XmlStructureValidation(SummaryValidationSettings setting, List<string> summaryXmlFilesPathList)
        {
            settings = setting;
            this.summaryXmlFilesPathList = summaryXmlFilesPathList;
            Diagnostics = new List<MdfSummaryDiagnostic>();
        }

        /// <summary>
        /// Performs the structure validation.
        /// </summary>
        /// <returns></returns>
        public List<MdfSummaryDiagnostic> PerformStructureValidation()
        {
            foreach (var summaryXmlFilePath in summaryXmlFilesPathList)
            {
                var summaryXmlFile = new XmlDocument();
                // FileInfo is built outside the try, so a null or malformed path throws out of
                // this method instead of becoming a diagnostic.
                var filename = new FileInfo(summaryXmlFilePath).Name;

                // A path with no file behind it is skipped silently, with no diagnostic and no
                // StepProcessed event.
                if (File.Exists(summaryXmlFilePath))
                {
                    try
                    {
                        summaryXmlFile.Load(summaryXmlFilePath);
                        // The .// path searches from the document at any depth, so test-info
                        // elements nested anywhere are found, not only one under the root.
                        var testInfoNodes = summaryXmlFile.SelectNodes(".//test-info");
                        if (testInfoNodes == null)
                        {
                            OnStepProcessed(EventArgs.Empty);
                            continue;
                        }

                        // The event fires once per loaded file, before its nodes are checked. It
                        // also fires when the file has no test-info at all, which then adds
                        // nothing.
                        OnStepProcessed(EventArgs.Empty);
                        foreach (XmlNode testInfoNode in testInfoNodes)
                        {
                            // Each test-info is checked on its own, so a file with three faulty
                            // test-info elements gives three diagnostics.
                            var errorMessage = ValidateAllTagsInXmlFile(testInfoNode);
                            if (!string.IsNullOrEmpty(errorMessage))
                                UpdateDiagnostics(filename, summaryXmlFilePath, errorMessage);
                        }
                    }
                    catch (Exception e)
                    {
                        // Catches failures from loading, such as malformed XML, and from
                        // validating. The message joins the load-fail prefix, the resource text,
                        // the exception message, a line break and the stack trace.
                        UpdateDiagnostics(filename, summaryXmlFilePath, string.Format("{0}{1}{2}{3}", "FILE LOAD FAIL: " + Resources.ExceptionOccurred, e.Message, Environment.NewLine, e.StackTrace));
                    }
                }
            }
            return Diagnostics;
        }

        /// <summary>
        /// Updates the diagnostics.
        /// </summary>
        /// <param name="message">The diagnostic message.</param>
        private void UpdateDiagnostics(string filename, string filePath, string message)
        {
            // Only the file name, path and DisplayResults carry data; the other text arguments are
            // single spaces. Exactly one Fail entry holds the message.
            var diagnostic = new MdfSummaryDiagnostic(" ", " ", filename, filePath,
                                                      " ", settings.DisplayResults);
            diagnostic.DiagnosticDataList.Add(new MdfSummaryDiagnosticData(
                                                  MdfSummaryDiagnosticType.Fail,
                                                  message));
            Diagnostics.Add(diagnostic);
        }

        /// <summary>
        /// Validates all tags in XML file.
        /// </summary>
        /// <param name="testInfoNodeToValidate">The test info node to validate.</param>
        /// <returns></returns>
        public string ValidateAllTagsInXmlFile(XmlNode testInfoNodeToValidate)
        {
            // The node is checked against its own parent before its children, so on a top-level
            // call the test-info must sit directly under test-summary. ParentNode must not be
            // null, which rules out a detached node.
            var errorMessage = ValidateNodeStructure(testInfoNodeToValidate.Name, testInfoNodeToValidate.ParentNode.Name);

            if (!string.IsNullOrEmpty(errorMessage))
                return errorMessage;
            if (testInfoNodeToValidate.HasChildNodes)
            {
                // Children are visited in document order, and the first non-empty message ends the
                // whole walk. Text nodes are named #text and pass, but a comment or CDATA node
                // (#comment or #cdata-section) is rejected unless its parent is test-information.
                foreach (var childNode in testInfoNodeToValidate.ChildNodes.OfType<XmlNode>())
                {
                    errorMessage = ValidateAllTagsInXmlFile(childNode);
                    if (!string.IsNullOrEmpty(errorMessage))
                        return errorMessage;
                }
            }
            return errorMessage;
        }

        /// <summary>
        /// Validates the node structure.
        /// </summary>
        /// <param name="nodeName">Name of the node.</param>
        /// <param name="nodeParentname">The node parentname.</param>
        /// <returns></returns>
        public string ValidateNodeStructure(string nodeName, string nodeParentname)
        {
            // Returns an empty string when nodeName may sit under nodeParentname. Otherwise it
            // returns ErrorInvalidSummaryStructure filled with the node name, the expected parent
            // or parents, and the actual parent. For example, result under test-result fills in
            // result, fixed-results - variable-result, and test-result.
            switch (nodeName)
            {
                case Constants.XML_RESULT:
                    if (nodeParentname == Constants.XML_FIXED_RESULTS || nodeParentname == Constants.XML_VARIABLE_RESULT)
                        return string.Empty;
                    var parents = string.Format("{0} - {1}", Constants.XML_FIXED_RESULTS, Constants.XML_VARIABLE_RESULT);
                    return string.Format(Resources.ErrorInvalidSummaryStructure, nodeName, parents, nodeParentname);

                case Constants.XML_PARAMETER:
                    if (nodeParentname == Constants.XML_PARAMETER_GROUP || nodeParentname == Constants.XML_TEST_PARAMETERS)
                        return string.Empty;
                    var parents2 = string.Format("{0} - {1}", Constants.XML_PARAMETER_GROUP, Constants.XML_TEST_PARAMETERS);
                    return string.Format(Resources.ErrorInvalidSummaryStructure, nodeName, parents2, nodeParentname);

                // parameter-group may contain itself, so groups can nest to any depth under
                // test-parameters.
                case Constants.XML_PARAMETER_GROUP:
                    if (nodeParentname == Constants.XML_PARAMETER_GROUP || nodeParentname == Constants.XML_TEST_PARAMETERS)
                        return string.Empty;
                    var parents3 = string.Format("{0} - {1}", Constants.XML_PARAMETER_GROUP, Constants.XML_TEST_PARAMETERS);
                    return string.Format(Resources.ErrorInvalidSummaryStructure, nodeName, parents3, nodeParentname);

                case Constants.XML_BLOB_TYPE:
                    if (nodeParentname == Constants.XML_RESULT_BLOB)
                        return string.Empty;
                    return string.Format(Resources.ErrorInvalidSummaryStructure, nodeName, Constants.XML_RESULT_BLOB, nodeParentname);

                case Constants.XML_BLOB_FILE_PATH:
                    if (nodeParentname == Constants.XML_RESULT_BLOB)
                        return string.Empty;
                    return string.Format(Resources.ErrorInvalidSummaryStructure, nodeName, Constants.XML_RESULT_BLOB, nodeParentname);

                case Constants.XML_TEST_INFORMATION:
                    if (nodeParentname == Constants.XML_TEST_INFO)
                        return string.Empty;
                    return string.Format(Resources.ErrorInvalidSummaryStructure, nodeName, Constants.XML_TEST_INFO, nodeParentname);

                case Constants.XML_TEST_PARAMETERS:
                    if (nodeParentname == Constants.XML_TEST_INFO)
                        return string.Empty;
                    return string.Format(Resources.ErrorInvalidSummaryStructure, nodeName, Constants.XML_TEST_INFO, nodeParentname);

                case Constants.XML_TEST_RESULT:
                    if (nodeParentname == Constants.XML_TEST_INFO)
                        return string.Empty;
                    return string.Format(Resources.ErrorInvalidSummaryStructure, nodeName, Constants.XML_TEST_INFO, nodeParentname);

                // For these names the outcome is the same as the default branch gives.
                // contractor-name is covered by XML_COMPANY_NAME; XML_CONTRACTOR_NAME holds the
                // same text, so adding it as a further case label would not compile.
                case Constants.XML_TEST_NAME:
                case Constants.XML_MAJOR_NBR:
                case Constants.XML_MINOR_NBR:
                case Constants.XML_MODULE_SERIAL_NUMBER:
                case Constants.XML_CUSTOMER_NAME:
                case Constants.XML_JOB_ID:
                case Constants.XML_COMPANY_NAME:
                case Constants.XML_OPERATOR_ID:
                case Constants.XML_COMMENT:
                case Constants.XML_FILE_NAME:
                case Constants.XML_TIME_STAMP:
                    if (nodeParentname == Constants.XML_TEST_INFORMATION)
                        return string.Empty;
                    return string.Format(Resources.ErrorInvalidSummaryStructure, nodeName, Constants.XML_TEST_INFORMATION, nodeParentname);

                case Constants.XML_FIXED_RESULTS:
                    if (nodeParentname == Constants.XML_TEST_RESULT)
                        return string.Empty;
                    return string.Format(Resources.ErrorInvalidSummaryStructure, nodeName, Constants.XML_TEST_RESULT, nodeParentname);

                case Constants.XML_VARIABLE_RESULTS:
                    if (nodeParentname == Constants.XML_TEST_RESULT)
                        return string.Empty;
                    return string.Format(Resources.ErrorInvalidSummaryStructure, nodeName, Constants.XML_TEST_RESULT, nodeParentname);

                case Constants.XML_VARIABLE_RESULTS_BLOB:
                    if (nodeParentname == Constants.XML_TEST_RESULT)
                        return string.Empty;
                    return string.Format(Resources.ErrorInvalidSummaryStructure, nodeName, Constants.XML_TEST_RESULT, nodeParentname);

                case Constants.XML_TEST_INFO:
                    if (nodeParentname == Constants.XML_TEST_SUMMARY)
                        return string.Empty;
                    return string.Format(Resources.ErrorInvalidSummaryStructure, nodeName, Constants.XML_TEST_SUMMARY, nodeParentname);

                case Constants.XML_VARIABLE_RESULT:
                    if (nodeParentname == Constants.XML_VARIABLE_RESULTS)
                        return string.Empty;
                    return string.Format(Resources.ErrorInvalidSummaryStructure, nodeName, Constants.XML_VARIABLE_RESULTS, nodeParentname);

                case Constants.XML_RESULT_BLOB:
                    if (nodeParentname == Constants.XML_VARIABLE_RESULTS_BLOB)
                        return string.Empty;
                    return string.Format(Resources.ErrorInvalidSummaryStructure, nodeName, Constants.XML_VARIABLE_RESULTS_BLOB, nodeParentname);

                // Any name is allowed under test-information, and #text is allowed anywhere. Every
                // other unlisted name, such as unit under variable-result, is reported with
                // test-information as the expected parent.
                default:
                    if (nodeParentname == Constants.XML_TEST_INFORMATION)
                        return string.Empty;
                    if (nodeName != "#text")
                        return string.Format(Resources.ErrorInvalidSummaryStructure, nodeName, Constants.XML_TEST_INFORMATION, nodeParentname);
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the diagnostics.
        /// </summary>
        public List<MdfSummaryDiagnostic> Diagnostics { get; private set; }
    }
}
