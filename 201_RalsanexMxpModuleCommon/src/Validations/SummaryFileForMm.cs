/*
 * Reads summary XML files into per-test records and collects diagnostics along the way.
 * SummaryDataProcessor loads each file, and for every test-info element it hands that element's
 * parameter, result, parameter-group, variable-result and result-blob descendants to
 * ComparisonUtils. ComparisonUtils returns int-keyed SummaryElement dictionaries plus diagnostic
 * messages. The dictionaries, together with the test name, major number and file name, become one
 * SummaryData. The messages gather in a per-test MdfSummaryDiagnostic, which is kept only when it
 * is non-empty. Diagnostics is shared state: CreateListOfSummaryDatas clears it before a batch,
 * and both the per-test path and the failure path append to it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Ralsanex.Mxp.Module.Common.Validations
{
    /// <summary>
    /// One test read from a summary file: the base identification plus five int-keyed element
    /// dictionaries. Each dictionary starts empty and rejects null on assignment.
    /// </summary>
    public class SummaryData : BaseData
    {
        /// <summary>
        /// Only the parameter and result dictionaries are taken here. The group, variable-result
        /// and blob dictionaries stay empty unless set afterwards, as GetSummaryDataList does with
        /// an object initializer.
        /// </summary>
        public SummaryData(string testName, string majorName, string fileName, Dictionary<int, SummaryElement> parameterDictionary , Dictionary<int, SummaryElement> resultDictionary)
            : base(testName, majorName,  fileName)
        {
            ParameterDictionary = parameterDictionary;
            ResultDictionnary = resultDictionary;
        }

        /// <summary>
        /// The path relative to the summary folder, set by GetSummaryDataList; it is null until
        /// assigned.
        /// </summary>
        public String SummaryFilepath { get; set; }
        
        private Dictionary<int, SummaryElement> parameterDictionary = new Dictionary<int, SummaryElement>(); 
        public Dictionary<int, SummaryElement> ParameterDictionary
        {
            get {
                return parameterDictionary;
            }
            set {
                if (value == null)
                {
                    throw new ArgumentException("Parameter dictionary is null.");
                }
                parameterDictionary = value;
            }
        }

        /// <summary>
        /// Backs ResultDictionnary further down, not the ParameterGroupDictionary property that
        /// follows. The next two fields are likewise placed one property away from the property
        /// they back.
        /// </summary>
        private Dictionary<int, SummaryElement> resultDictionary = new Dictionary<int, SummaryElement>(); 
        public Dictionary<int, SummaryElement> ParameterGroupDictionary
        {
            get
            {
                return parameterGroupDictionary;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentException("Parameter group dictionary is null.");
                }
                parameterGroupDictionary = value;
            }
        }

        private Dictionary<int, SummaryElement> parameterGroupDictionary = new Dictionary<int, SummaryElement>(); 
        public Dictionary<int, SummaryElement> ResultGroupDictionary
        {
            get
            {
                return resultGroupDictionary;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentException("Result group dictionary is null.");
                }
                resultGroupDictionary = value;
            }
        }

        private Dictionary<int, SummaryElement> resultGroupDictionary = new Dictionary<int, SummaryElement>();
        public Dictionary<int, SummaryElement> ResultDictionnary
        {
            get
            {
                return resultDictionary;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentException("Result dictionnary is null.");
                }
                resultDictionary = value;
            }
        }

        private Dictionary<int, SummaryElement> resultBlobDictionary = new Dictionary<int, SummaryElement>();
        public Dictionary<int, SummaryElement> ResultBlobDictionary
        {
            get
            {
                return resultBlobDictionary;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentException("Result blob dictionary is null.");
                }
                resultBlobDictionary = value;
            }
        }
    }

    /// <summary>
    /// Turns lists of summary file paths into lists of SummaryData, raises StepProcessed after each
    /// file and records problems in Diagnostics.
    /// </summary>
    public class SummaryDataProcessor
    {
        
        public event EventHandler StepProcessed;

        /// <summary>
        /// Checks for subscribers first, so raising the event with none attached does nothing.
        /// </summary>
        protected virtual void OnStepProcessed(EventArgs e)
        {
            if (StepProcessed != null)
            {
                StepProcessed(this, e);
            }
        }

        /// <summary>
        /// The diagnostic being filled for the current test-info. UpdateDiagnostics replaces it
        /// with a one-message Fail entry, so it always refers to the most recently built entry.
        /// </summary>
        private MdfSummaryDiagnostic diagnosticTemp;

        /// <summary>
        /// Constructor of the summary data processor
        /// </summary>
        public SummaryDataProcessor()
        {
            Diagnostics = new List<MdfSummaryDiagnostic>();
        }
        
        /// <summary>
        /// Clears Diagnostics, then processes the files in list order, adding one inner list per
        /// file even when that list is empty. count is the total number of SummaryData across all
        /// files: for two files with 3 and 0 tests it is 3, and the result holds two lists. A null
        /// path list returns null, with count 0 and Diagnostics already emptied.
        /// </summary>
        public List<List<SummaryData>> CreateListOfSummaryDatas(List<string> summaryXmlFilesPathList, string summaryPath, SummaryValidationSettings settings, out int count)
        {
            count = 0;
            Diagnostics = new List<MdfSummaryDiagnostic>();
            var resultSummaryList = new List<List<SummaryData>>();
            if (summaryXmlFilesPathList == null)
            {
                return null;
            }
            foreach (string xmlFilePath in summaryXmlFilesPathList)
            {
                var summaryDataList = GetSummaryDataList(xmlFilePath, summaryPath, settings);
                resultSummaryList.Add(summaryDataList);
                count += summaryDataList.Count;
                // Raised once per file after its list is added, whether or not the file loaded.
                OnStepProcessed(EventArgs.Empty);
            }
            return resultSummaryList;
        }

        /// <summary>
        /// Creates a list of summary data based on a xml file
        /// </summary>
        /// <param name="filePath"> Path of file</param>
        /// <param name="summaryPath">Folder Path</param>
        /// <param name="settings">Settings from UI</param>
        public List<SummaryData> GetSummaryDataList(string filePath, string summaryPath, SummaryValidationSettings settings)
        {
            // Stays the full path until a test-info is reached. As a result, the no-test-info
            // diagnostic and a load-failure diagnostic carry the full path rather than the
            // relative one.
            string subPath = filePath;
            var sumList = new List<SummaryData>();
            var xdoc = new XmlDocument();
            string fileName = new FileInfo(filePath).Name;

            // A file that doesn't exist yields an empty list and adds no diagnostic.
            if (File.Exists(filePath))
            {
                try
                {
                    xdoc.Load(filePath);
                    // The './/' search finds test-info elements at any depth; each one found
                    // becomes one SummaryData.
                    var tInfoList = xdoc.SelectNodes(".//test-info");
                    if (tInfoList != null && tInfoList.Count > 0)
                    {
                        for (var tCount = 0; tCount < tInfoList.Count; tCount++)
                        {
                            // These searches start from the current test-info, so each test sees
                            // only its own descendants.
                            var parameterNodeList = tInfoList[tCount].SelectNodes(".//parameter");
                            var resultNodeList = tInfoList[tCount].SelectNodes(".//result");
                            var parameterGroupNodeList = tInfoList[tCount].SelectNodes(".//parameter-group");
                            var resultGroupNodeList = tInfoList[tCount].SelectNodes(".//variable-result");
                            var resultBlobNodeList = tInfoList[tCount].SelectNodes(".//result-blob");

                            subPath = ".." + filePath.Replace(summaryPath, String.Empty);
                            // Test name and major number start as single spaces because their
                            // setters reject null; both are overwritten further down.
                            diagnosticTemp = new MdfSummaryDiagnostic(" ", " ", fileName, subPath, " ",
                                                                         settings.DisplayResults);

                            //extract data to element dictionaries
                            List<MdfSummaryDiagnosticData> diagnosticResults;
                            // Messages from each extraction are appended in a fixed order:
                            // parameters, results, parameter groups, variable results, then result blobs.
                            var parameterDictionary = ComparisonUtils.GetDictionnaryOfParameterOrResultElementsByTagInfo(parameterNodeList, out diagnosticResults);
                            foreach (var diag in diagnosticResults)
                            {
                                diagnosticTemp.DiagnosticDataList.Add(diag);
                            }

                            var resultDictionary = ComparisonUtils.GetDictionnaryOfParameterOrResultElementsByTagInfo(resultNodeList, out diagnosticResults);
                            foreach (var diag in diagnosticResults)
                            {
                                diagnosticTemp.DiagnosticDataList.Add(diag);
                            }

                            var parameterGroupDictionary = ComparisonUtils.GetDictionnaryOfParameterGroupOrResultGroupElementsByTagInfo(parameterGroupNodeList, "parameter-group", out diagnosticResults);
                            foreach (var diag in diagnosticResults)
                            {
                                diagnosticTemp.DiagnosticDataList.Add(diag);
                            }

                            // The blob extraction uses its own out variable, so the
                            // variable-result messages in diagnosticResults are not overwritten
                            // before the loop below copies them.
                            var resultGroupDictionary = ComparisonUtils.GetDictionnaryOfParameterGroupOrResultGroupElementsByTagInfo(resultGroupNodeList, "variable-result", out diagnosticResults);
                            List<MdfSummaryDiagnosticData> resultBlobDiagnosticResults;
                            var resultBlobDictionary = ComparisonUtils.GetDictionnaryOfResultBlobElementsByTagInfo(resultBlobNodeList, out resultBlobDiagnosticResults);
                            foreach (var diag in diagnosticResults)
                            {
                                diagnosticTemp.DiagnosticDataList.Add(diag);
                            }
                            foreach (var diag in resultBlobDiagnosticResults)
                            {
                                diagnosticTemp.DiagnosticDataList.Add(diag);
                            }

                            //general test info
                            string testName = ComparisonUtils.GetSummaryTagInnerText("test-name", xdoc)[tCount];
                            // These lookups search the whole document and take the tCount-th
                            // match. The n-th test-name, major-number and file-name tags are
                            // therefore paired with the n-th test-info.
                            string majorName = ComparisonUtils.GetSummaryTagInnerText("major-number", xdoc)[tCount];
                            string testfileName = ComparisonUtils.GetSummaryTagInnerText("file-name", xdoc)[tCount];
                            diagnosticTemp.TestName = testName;
                            diagnosticTemp.MajorNumber = majorName;
                            diagnosticTemp.FileName = testfileName;
                            // A test whose extractions produced no messages adds no diagnostic
                            // entry.
                            if (diagnosticTemp.DiagnosticDataList.Count > 0)
                            {
                                //updates summary diagnostic status
                                Diagnostics.Add(diagnosticTemp);
                            }

                            // creates object
                            // subPath strips summaryPath from filePath. With summaryPath "C:\out"
                            // and filePath "C:\out\a\x.summary.xml" it becomes
                            // "..\a\x.summary.xml". The initializer goes through the null-checking
                            // setters. If anything in the try throws, tests already added stay in
                            // sumList and are returned together with one Fail diagnostic for the
                            // file.
                            var tempData = new SummaryData(testName, majorName, testfileName, parameterDictionary, resultDictionary)
                                           {
                                               SummaryFilepath = subPath,
                                               ParameterGroupDictionary = parameterGroupDictionary,
                                               ResultGroupDictionary = resultGroupDictionary,
                                               ResultBlobDictionary = resultBlobDictionary,
                                           };
                            sumList.Add(tempData);
                        }
                    }
                    else
                    {
                        // Reached when the file loads but contains no test-info. It records one
                        // Fail entry, and the method returns an empty list.
                        UpdateDiagnostics(fileName, subPath, String.Format(Ralsanex.Mxp.Module.Common.Properties.Resources.No_Testinfo_Node_Found, fileName), settings.DisplayResults);
                    }
                }
                catch (Exception exception)
                {
                    // The message joins the load-failure text, the exception message, a newline
                    // and the stack trace.
                    UpdateDiagnostics(fileName, subPath, String.Format("{0}{1}{2}{3}", Ralsanex.Mxp.Module.Common.Properties.Resources.File_Load_Fail + " " + Ralsanex.Mxp.Module.Common.Properties.Resources.ExceptionOccurred, exception.Message, Environment.NewLine, exception.StackTrace), settings.DisplayResults);
                }
            }
            return sumList;
        }

        /// <summary>
        /// Sets diagnostic with unspecified error 
        /// </summary>
        /// <param name="filename">different file name</param>
        /// <param name="message">exception message</param>
        /// <param name="path">subfolder path</param>
        /// <param name="displayResults">show results type</param>
        private void UpdateDiagnostics(string filename, string path, string message, int displayResults)
        {
            // Single spaces fill the test name and major number. The entry's only message is a
            // Fail, so its overall type is Fail.
            diagnosticTemp = new MdfSummaryDiagnostic(" ", " ", filename, path, " ",
                                                         displayResults);
            diagnosticTemp.DiagnosticDataList.Add(new MdfSummaryDiagnosticData(MdfSummaryDiagnosticType.Fail, message));
            Diagnostics.Add(diagnosticTemp);
        }
        /// <summary>
        /// Reset by CreateListOfSummaryDatas but not by GetSummaryDataList, so calling the latter
        /// directly keeps appending to the same list.
        /// </summary>
        public List<MdfSummaryDiagnostic> Diagnostics { get; private set; }
    }
}
