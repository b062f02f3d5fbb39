/*
 * Turns a list of definition XML file paths into MdfData objects, reading each file's
 * test-specification name and major number and its parameter, result and group tags through
 * ComparisonUtils. Problems are gathered in Errors, which each call to CreateListOfMdfDatas
 * replaces, so callers read Errors after the call. A missing file, an unreadable file, or one with
 * no test-specification node aborts the whole run with null and discards files already parsed. A
 * duplicated result tag, or a definition matching an earlier one, only records a Fail and
 * processing continues.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Ralsanex.Mxp.Module.Common.Validations
{
    public class MdfDataProcessor
    {
        /// <summary>
        /// Scratch slot shared by CreateListOfMdfDatas and UpdateDiagnostics. Each diagnostic is
        /// built in it and added to Errors at once, so it carries no state between uses.
        /// </summary>
        private MdfSummaryDiagnostic diagnosticTemp;

        public MdfDataProcessor()
        {
            Errors = new List<MdfSummaryDiagnostic>();
        }

        public List<MdfData> CreateListOfMdfDatas(List<string> mdfXmlFilesPathList, SummaryValidationSettings settings)
        {
            // Reset first so that even a null return leaves Errors reflecting only this run. A
            // null path list returns before any diagnostic is added.
            Errors = new List<MdfSummaryDiagnostic>();
            var mdfDataListToReturn = new List<MdfData>();
            if (mdfXmlFilesPathList == null)
            {
                return null;
            }

            foreach (string mdfXmlFilepath in mdfXmlFilesPathList)
            {
                // Strips the configured folder root and prefixes "..": for root C:\m and file
                // C:\m\a\x.xml this yields ..\a\x.xml. Replace removes every occurrence of the
                // root text, not only a leading one.
                string subFolderPath = ".." + mdfXmlFilepath.Replace(settings.MdfFilesFolderPath, string.Empty);
                if (!File.Exists(mdfXmlFilepath))
                {
                    // A path that does not exist ends the run with null without adding any
                    // diagnostic.
                    return null;
                }

                var xmlMdfDoc = new XmlDocument();
                string filename = new FileInfo(mdfXmlFilepath).Name;
                try
                {
                    xmlMdfDoc.Load(mdfXmlFilepath);
                    XmlNodeList xmlNodeListTestSpec = xmlMdfDoc.SelectNodes(".//test-specification");
                    if (xmlNodeListTestSpec == null || xmlNodeListTestSpec.Count <= 0)
                    {
                        UpdateDiagnostics(filename, subFolderPath, string.Format(Properties.Resources.No_Test_Specification_Node, filename), settings.DisplayResults);
                        return null;
                    }

                }
                catch (Exception e)
                {
                    UpdateDiagnostics(filename, subFolderPath, String.Format("{0}{1}{2}{3}",Properties.Resources.File_Load_Fail + " ! " + Properties.Resources.ExceptionOccurred, e.Message, Environment.NewLine, e.StackTrace), settings.DisplayResults);
                    return null;
                }

                List<string> testNameMajorNumber = ComparisonUtils.GetMdfTestSpecificationTagInnerText("test-specification", xmlMdfDoc, mdfXmlFilepath);
                string testName = testNameMajorNumber[0];
                string majorNumber = testNameMajorNumber[1];
                ComparisonUtils.ValidateMajorNumber(testName, majorNumber, mdfXmlFilepath, false);
                Dictionary<string, MdfElement> parameterDictionary = ComparisonUtils.GetDictionnaryOfMdfElementsParameter(xmlMdfDoc);
                Dictionary<string, MdfElement> resultDictionary = ComparisonUtils.GetDictionnaryOfMdfElementsResult(xmlMdfDoc, out var duplicatedTag);
                // The duplicated tag is reported, but the file is still turned into an MdfData
                // below.
                if (!string.IsNullOrEmpty(duplicatedTag))
                {
                    diagnosticTemp = new MdfSummaryDiagnostic(testName, majorNumber, string.Empty, subFolderPath, mdfXmlFilepath, settings.DisplayResults);
                    diagnosticTemp.DiagnosticDataList.Add(new MdfSummaryDiagnosticData(MdfSummaryDiagnosticType.Fail, string.Format(Ralsanex.Mxp.Module.Common.Properties.Resources.ErrorTagDuplicated, duplicatedTag, testName)));
                    Errors.Add(diagnosticTemp);
                }

                Dictionary<string, MdfElement> parameterGroupDictionary = ComparisonUtils.GetDictionnaryOfMdfElementsParameterOrResultGroup(xmlMdfDoc, "input-parameter-group");
                Dictionary<string, MdfElement> resultGroupDictionary = ComparisonUtils.GetDictionnaryOfMdfElementsParameterOrResultGroup(xmlMdfDoc, "variable-results");
                // The initializer runs after the constructor, so the group setters' null checks
                // also apply to the group lookups. The file name passed to the base is null.
                var mdfDataTemp = new MdfData(testName, majorNumber, null, parameterDictionary, resultDictionary) { MdfFilepath = subFolderPath, ParameterGroupDictionary = parameterGroupDictionary, ResultGroupDictionary = resultGroupDictionary };

                // A definition that ComparisonUtils reports as matching one already kept is
                // dropped, and the Fail names the kept one's test name.
                MdfData duplicatedMdfData = ComparisonUtils.ContainsSameMdfData(mdfDataTemp, mdfDataListToReturn);
                if (duplicatedMdfData == null)
                {
                    mdfDataListToReturn.Add(mdfDataTemp);
                }
                else
                {
                    diagnosticTemp = new MdfSummaryDiagnostic(testName, majorNumber, string.Empty, subFolderPath, mdfXmlFilepath, settings.DisplayResults);
                    diagnosticTemp.DiagnosticDataList.Add(new MdfSummaryDiagnosticData(MdfSummaryDiagnosticType.Fail, string.Format(Ralsanex.Mxp.Module.Common.Properties.Resources.ErrorMdfDuplicated, duplicatedMdfData.TestName)));
                    Errors.Add(diagnosticTemp);
                }
            }

            return mdfDataListToReturn;
        }

        private void UpdateDiagnostics(string filename, string path, string message, int displayResults)
        {
            // The test name, major number and path fields get single spaces because these failures
            // happen before the test-specification node is read.
            diagnosticTemp = new MdfSummaryDiagnostic(" ", " ", filename, path, " ", displayResults);
            diagnosticTemp.DiagnosticDataList.Add(new MdfSummaryDiagnosticData(MdfSummaryDiagnosticType.Fail, message));
            Errors.Add(diagnosticTemp);
        }

        public List<MdfSummaryDiagnostic> Errors { get; private set; }
    }
}
