/*
 * Checks that multi-test summary files agree with the per-test split summary files next to them.
 * PerformSplitFileComparison walks each summary file that has at least two test-info elements and
 * derives a split file path from each test's file-name. It loads that split file and compares the
 * test-info with the split file's first test-info through the recursive CompareXml. Every mismatch
 * or load failure becomes a one-message Fail MdfSummaryDiagnostic in Diagnostics, which
 * accumulates across calls. StepProcessed fires once for a file with fewer than two test-info
 * elements and once per test-info otherwise; missing files raise no event.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml;
using Ralsanex.Mxp.Module.Common.Properties;

namespace Ralsanex.Mxp.Module.Common.Validations
{
    public class SummarySplitFileValidation
    {
        private readonly SummaryValidationSettings settings;
        private readonly List<String> summaryXmlFilesPathList;
        
        public event EventHandler StepProcessed;

        protected virtual void OnStepProcessed(EventArgs e)
        {
            if (StepProcessed != null) StepProcessed(this, e);
        }

        public SummarySplitFileValidation(SummaryValidationSettings setting, List<String> summaryXmlFilesPathList)
        {
            settings = setting;
            // The list is kept as passed and is read only when PerformSplitFileComparison runs.
            this.summaryXmlFilesPathList = summaryXmlFilesPathList;
            Diagnostics = new List<MdfSummaryDiagnostic>();
        }

        public List<MdfSummaryDiagnostic> Diagnostics { get; private set; }
        
        public List<MdfSummaryDiagnostic> PerformSplitFileComparison()
        {
            int count = 0;
            foreach (var summaryXmlFile in summaryXmlFilesPathList)
            {
                var xdoc = new XmlDocument();
                string originalFileName = new FileInfo(summaryXmlFile).Name;
                // A summary file that doesn't exist is skipped with no event and no diagnostic.
                if (File.Exists(summaryXmlFile))
                {
                    try
                    {
                        xdoc.Load(summaryXmlFile);
                        var testInfoList = xdoc.SelectNodes(".//test-info");
                        // will only check if multifile 
                        if (testInfoList == null || testInfoList.Count < 2)
                        {
                            OnStepProcessed(EventArgs.Empty);
                            count++;
                            continue;
                        }
                        foreach (var infoNode in testInfoList)
                        {
                            OnStepProcessed(EventArgs.Empty);
                            count++;
                            // The path is relative to this test-info, so only the file-name of a
                            // direct test-information child counts. When it is absent, the test is
                            // skipped after its event has been raised.
                            var fileNameNode = ((XmlNode)infoNode).SelectNodes(@"test-information/file-name");
                            if (fileNameNode != null && fileNameNode.Count != 0)
                            {
                                string splitFileFilepath = GetSplitFileFilePath(summaryXmlFile, fileNameNode[0].InnerText);
                                var xdoc2 = new XmlDocument();
                                string splitFileName = new FileInfo(splitFileFilepath).Name;
                                // A split file that doesn't exist is skipped without a diagnostic.
                                if (File.Exists(splitFileFilepath))
                                {
                                    try
                                    {
                                        xdoc2.Load(splitFileFilepath);
                                        var testInfoNode2List = xdoc2.SelectNodes(".//test-info");
                                        // will skip if there is no test information in the split file
                                        if (testInfoNode2List == null || testInfoNode2List.Count == 0) continue;

                                        // Only the split file's first test-info is compared.
                                        string errorMessage = CompareXml((XmlNode) infoNode, (XmlNode) testInfoNode2List[0]);
                                        if (String.IsNullOrEmpty(errorMessage))continue;
                                        
                                        UpdateDiagnostics(splitFileName, splitFileFilepath, errorMessage);
                                    }
                                    catch (Exception ex)
                                    {
                                        // Caught per split file, so one unreadable split file
                                        // doesn't stop the remaining tests of the summary file.
                                        UpdateDiagnostics(splitFileName, splitFileFilepath, String.Format("{0}{1}{2}{3}", Resources.File_Load_Fail + " " + Resources.ExceptionOccurred, ex.Message, Environment.NewLine, ex.StackTrace));
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure here, including a failure to load the summary file itself,
                        // ends the remaining test-info checks for this file and records one Fail
                        // entry under the summary path.
                        UpdateDiagnostics(originalFileName, summaryXmlFile, String.Format("{0}{1}{2}{3}", Resources.File_Load_Fail + " " + Resources.ExceptionOccurred, ex.Message,Environment.NewLine, ex.StackTrace));
                    }
                }
            }
            return Diagnostics;
        }


        /// <summary>
        /// Creates the file path of the split file
        /// </summary>
        /// <param name="summaryXmlFile">path to the summary xml file</param>
        /// <param name="filename">name of the file (mdf)</param>
        /// <returns></returns>
        private static string GetSplitFileFilePath(string summaryXmlFile, string filename)
        {
            // Only the file-name part of filename is used. For summaryXmlFile
            // 'C:\out\run.summary.xml' and filename 'logs\drive01.mf4', the result is
            // 'C:\out\drive01\drive01_summary.xml': the name without its last extension names both
            // the subfolder and the file.
            var mdfFileInfo = new FileInfo(filename);
            string mainFileNoExtension = mdfFileInfo.Name.Remove(mdfFileInfo.Name.Length - mdfFileInfo.Extension.Length);

            //build file path
            string path = new FileInfo(summaryXmlFile).DirectoryName;
            // An empty directory part returns an empty string instead of a combined path.
            if (String.IsNullOrEmpty(path))
            {
                return string.Empty;
            }
            string combinedPath = Path.Combine(path, mainFileNoExtension);
            string mdfFileNameAndSummaryExtension = mdfFileInfo.Name.Remove(mdfFileInfo.Name.Length - mdfFileInfo.Extension.Length) + "_summary.xml";
            string fullPath = Path.Combine(combinedPath, mdfFileNameAndSummaryExtension);
            return fullPath;
        }

        /// <summary>
        /// Compares two XmlNodes recursively
        /// </summary>
        /// <param name="original">original node.</param>
        /// <param name="split">split node.</param>
        /// <returns>
        /// String error message based on what happens
        /// Return empty if success
        /// </returns>
        private static string CompareXml(XmlNode original, XmlNode split)
        {
            string message = string.Empty;
            // Names compare case-insensitively. Text nodes are all named '#text', so two text
            // nodes fall through to the value check.
            if (string.Compare(original.Name, split.Name, StringComparison.OrdinalIgnoreCase) != 0)
            {
                message = String.Format(Resources.ErrorMismatchedNodeName, ComparisonUtils.GetXmlNodePath(original), original.Name, split.Name);
            }
            else if (original.HasChildNodes && !split.HasChildNodes || !original.HasChildNodes && split.HasChildNodes )
            {
                message = String.Format(Resources.ErrorMismatchedNodeStructure, ComparisonUtils.GetXmlNodePath(original), ComparisonUtils.GetXmlNodePath(split));
            }
            else if (original.HasChildNodes && split.HasChildNodes)
            {
                //Go down the node hierarchy, comparing the child nodes pairwise
                using (IEnumerator<XmlNode> originalChildren = original.ChildNodes.OfType<XmlNode>().GetEnumerator())
                using (IEnumerator<XmlNode> splitChildren = split.ChildNodes.OfType<XmlNode>().GetEnumerator())
                {
                    // The walk stops when either side runs out, so extra trailing children on one
                    // side go unreported. The first mismatching pair ends the walk, and its
                    // message is returned.
                    while (originalChildren.MoveNext() && splitChildren.MoveNext())
                    {
                        message = CompareXml(originalChildren.Current, splitChildren.Current);
                        if (!string.IsNullOrEmpty(message))
                        {
                            break;
                        }
                    }
                }
            }
            else if ((string.Compare(original.InnerText, split.InnerText, StringComparison.OrdinalIgnoreCase) != 0)
                && original.ParentNode != null && string.Compare(original.ParentNode.Name, @"file-name", StringComparison.OrdinalIgnoreCase) != 0  
                && string.Compare(original.ParentNode.Name, @"timeStamp", StringComparison.OrdinalIgnoreCase) != 0  
                && string.Compare(original.ParentNode.Name, @"blob-file-path", StringComparison.OrdinalIgnoreCase) != 0 )
            {
                message = String.Format(Resources.ErrorMismatchedNodeValues, ComparisonUtils.GetXmlNodePath(original), original.InnerText, split.InnerText);
            }
            return message;
        }

        private void UpdateDiagnostics(string filename, string filePath, string message)
        {
            // The full split-file or summary-file path goes into SubFolderPath, unlike the
            // relative path used by SummaryDataProcessor.
            var mdfSummaryDiagnostic = new MdfSummaryDiagnostic(" ", " ", filename, filePath, " ",
                                                         settings.DisplayResults);
            mdfSummaryDiagnostic.DiagnosticDataList.Add(new MdfSummaryDiagnosticData(MdfSummaryDiagnosticType.Fail, message));
            Diagnostics.Add(mdfSummaryDiagnostic);
        }
    }
}
