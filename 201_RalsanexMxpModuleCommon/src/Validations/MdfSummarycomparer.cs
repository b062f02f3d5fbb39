/*
 * Runs a validation pass over summary XML files, checking each one against the definition file
 * with the same test name and major number, then optionally adds split-file and structure checks,
 * and gathers every resulting MdfSummaryDiagnostic in globalErrorList. Settings must be assigned
 * before PerformComparison, which reads the field directly. The shared errortemp field is the
 * diagnostic being filled for the summary under test: GetCorrespondantMdfData creates it,
 * PerformComparison replaces it on a match, the validation helpers append entries, and it is then
 * added to the list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Ralsanex.Mxp.Module.Common.Validations
{
    public class MdfSummaryComparer
    {
        /// <summary>
        /// Recreated at the start of each PerformComparison; the count methods read it.
        /// </summary>
        private Collection<MdfSummaryDiagnostic> globalErrorList;
        /// <summary>
        /// The diagnostic that the per-summary helpers write into; it is only meaningful while one
        /// summary is being checked.
        /// </summary>
        private MdfSummaryDiagnostic errortemp;

        private readonly SummaryDataProcessor summaryProcessor = new SummaryDataProcessor();

        private readonly MdfDataProcessor mdfProcessor = new MdfDataProcessor();
        
        private SummaryValidationSettings settings;

        /// <summary>
        /// Listeners receive these in pipeline order: XmlFilesListGettingStarted,
        /// SummaryListStarted and SummaryListGenerated, MdfListGenerated, PngFilesGenerated, the
        /// split and structure pairs, and errorListUpdated last. StepProcessed fires per summary
        /// and per forwarded child step.
        /// </summary>
        public event EventHandler StepProcessed;
        public event EventHandler SummaryListStarted;
        public event EventHandler SummaryListGenerated;
        public event EventHandler errorListUpdated;
        public event EventHandler ValidationAbordted;
        public event EventHandler SummarySplitListStarted;
        public event EventHandler SummarySplitListGenerated;
        public event EventHandler SummaryStructureValidationStarted;
        public event EventHandler XmlFilesListGettingStarted;
        public event EventHandler SummaryStructureValidationCompleted;
        public event EventHandler MdfListGenerated;
        public event EventHandler PngFilesGenerated;

        /// <summary>
        /// The number of items a listener can expect StepProcessed for. It is set to the file count
        /// before each phase starts and, after summary parsing, to the number of valid summary
        /// files.
        /// </summary>
        public int SummaryTestInfoCount { get; private set; }

        public void PerformComparison()
        {
            var summatyPngFilesMxPList = new List<string>();
            var summatyPngFilesNonMxPList = new List<string>();
            // Removing the handler before adding it keeps it attached once, even when
            // PerformComparison is called repeatedly on the same processor.
            summaryProcessor.StepProcessed -= SummaryProcessor_StepProcessed;
            summaryProcessor.StepProcessed += SummaryProcessor_StepProcessed;
            globalErrorList = new Collection<MdfSummaryDiagnostic>();
            OnXmlFilesListGettingStarted(EventArgs.Empty);
            var summaryXmlFilesPathList = ComparisonUtils.GetFolderXmlPaths(settings.SummaryFilesFolderPath);

            if (settings.TestMdfSummary)
            {
                SummaryTestInfoCount = summaryXmlFilesPathList.Count;
                OnSummaryListStarted(EventArgs.Empty);
                var summaryDataTestList = summaryProcessor.CreateListOfSummaryDatas(summaryXmlFilesPathList, settings.SummaryFilesFolderPath, settings, out var xmlValidFilesCount);
                SummaryTestInfoCount = xmlValidFilesCount;
                // A null summary list ends the pass without raising errorListUpdated and without
                // collecting any diagnostics.
                if (summaryDataTestList == null)
                {
                    return;
                }

                OnSummaryListGenerated(EventArgs.Empty);
                var mdfXmlFilesPathList = ComparisonUtils.GetFolderXmlPaths(settings.MdfFilesFolderPath);

                // A null result means the definition phase aborted inside CreateListOfMdfDatas.
                var mdfDataList = mdfProcessor.CreateListOfMdfDatas(mdfXmlFilesPathList, settings);
                if (mdfDataList == null)
                {
                    //No need to copy the summary diagnostic as we will display only the mdfError
                    foreach (var error in mdfProcessor.Errors)
                    {
                        globalErrorList.Add(error);
                    }

                    // Listeners see the definition errors first, then the abort.
                    OnerrorListUpdated(EventArgs.Empty);
                    OnValidationAbordted(EventArgs.Empty);
                    return;
                }

                OnMdfListGenerated(EventArgs.Empty);
                var summatyAllPngFilesList = ComparisonUtils.GetAllPngFilesInSummaries(settings.SummaryFilesFolderPath);
                // The helper returns lists of PNG names, the first for MXP summaries and the
                // second for others. With fewer than two lists, both stay empty, so any image
                // entry is reported as not found.
                if (summatyAllPngFilesList.Count > 1)
                {
                    summatyPngFilesMxPList = summatyAllPngFilesList[0];
                    summatyPngFilesNonMxPList = summatyAllPngFilesList[1];
                }

                OnPngFilesGenerated(EventArgs.Empty);
                // Summaries are compared only when at least one definition was loaded.
                if (mdfDataList.Count > 0)
                {
                    // Summaries arrive grouped. Each summary yields exactly one StepProcessed,
                    // whether or not a definition was found.
                    foreach (var summaryDataTestGroup in summaryDataTestList)
                    {
                        if (summaryDataTestGroup.Count > 0)
                        {
                            foreach (var testedSummaryData in summaryDataTestGroup)
                            {
                                var correspondantMdfData = GetCorrespondantMdfData(mdfDataList, testedSummaryData, settings.DisplayResults);
                                if (correspondantMdfData != null)
                                {
                                    // Replaces the diagnostic made during lookup so that this one
                                    // carries the summary's file path for the checks that follow.
                                    errortemp = new MdfSummaryDiagnostic(testedSummaryData.TestName, testedSummaryData.MajorNumber, testedSummaryData.FileName, testedSummaryData.SummaryFilepath, string.Empty, settings.DisplayResults);
                                    ResultGroupIdValidation(testedSummaryData);
                                    PerformEachSummaryDictionnaryValidation(testedSummaryData, correspondantMdfData);
                                    PerformEachSummaryOrResultGroupDictionnaryValidation(testedSummaryData, correspondantMdfData);
                                    // The PNG list is chosen by a case-sensitive test for "MXP"
                                    // anywhere in the summary path.
                                    PerformEachResultBlobDictionnaryValidation(testedSummaryData.ResultBlobDictionary, testedSummaryData.FileName, testedSummaryData.SummaryFilepath.Contains("MXP") ? summatyPngFilesMxPList : summatyPngFilesNonMxPList);

                                }

                                // After a failed lookup, errortemp still refers to the diagnostic
                                // that was already added, so it is only added here after a
                                // successful lookup.
                                if (correspondantMdfData != null && errortemp != null)
                                {
                                    globalErrorList.Add(errortemp);
                                }

                                OnStepProcessed(EventArgs.Empty);
                            }
                        }
                    }
                }
                else
                {
                    // When no definitions exist, only this Fail is recorded and errorListUpdated
                    // is raised before returning.
                    var mdfError = new MdfSummaryDiagnostic(" ", " ", " ", " ", " ", settings.DisplayResults);
                    mdfError.DiagnosticDataList.Add(new MdfSummaryDiagnosticData(MdfSummaryDiagnosticType.Fail, Properties.Resources.ErrorMdfListEmpty));
                    globalErrorList.Add(mdfError);
                    OnerrorListUpdated(EventArgs.Empty);
                    return;
                }
            }

            // The split and structure checks run whenever their settings are on, including when
            // TestMdfSummary is off.
            var summaryFileSplitErrorList = new List<MdfSummaryDiagnostic>();
            if (settings.TestSplitSummary)
            {
                summaryFileSplitErrorList = GetDiagnosticsSplitFileValidation(summaryXmlFilesPathList);
            }

            var summaryFileStructureErrorList = new List<MdfSummaryDiagnostic>();
            if (settings.TestSummaryStructure)
            {
                summaryFileStructureErrorList = GetDiagnosticsStructureFileValidation(summaryXmlFilesPathList);
            }

            // Diagnostics are appended in a fixed order: definition errors, summary parsing
            // diagnostics, split-file results, then structure results. The processors' lists are
            // read as they stand. This class empties summaryProcessor.Diagnostics only through
            // ClearSumDataProcessorDiagnosticList, and mdfProcessor.Errors only changes when
            // CreateListOfMdfDatas runs.
            foreach (MdfSummaryDiagnostic error in mdfProcessor.Errors)
            {
                globalErrorList.Add(error);
            }

            foreach (MdfSummaryDiagnostic error in summaryProcessor.Diagnostics)
            {
                globalErrorList.Add(error);
            }

            foreach (MdfSummaryDiagnostic error in summaryFileSplitErrorList)
            {
                globalErrorList.Add(error);
            }

            foreach (MdfSummaryDiagnostic error in summaryFileStructureErrorList)
            {
                globalErrorList.Add(error);
            }

            OnerrorListUpdated(EventArgs.Empty);
        }

        private void OnValidationAbordted(EventArgs e)
        {
            ValidationAbordted?.Invoke(this, e);
        }

        private List<MdfSummaryDiagnostic> GetDiagnosticsSplitFileValidation(List<string> summaryXmlFilesPathList)
        {
            // Resets the progress total to all summary files before the started event, so
            // listeners can size progress for this phase.
            SummaryTestInfoCount = summaryXmlFilesPathList.Count;
            OnSummarySplitListStarted(EventArgs.Empty);
            SummarySplitFileValidation summarySplitFileValidation = new SummarySplitFileValidation(settings, summaryXmlFilesPathList);
            summarySplitFileValidation.StepProcessed -= SummaryProcessor_StepProcessed;
            summarySplitFileValidation.StepProcessed += SummaryProcessor_StepProcessed;
            // The split validator returns its own diagnostic list, which PerformComparison appends
            // after the summary processor's diagnostics.
            List<MdfSummaryDiagnostic> errortt = summarySplitFileValidation.PerformSplitFileComparison();
            OnSummarySplitListGenerated(EventArgs.Empty);
            return errortt;
        }

        private List<MdfSummaryDiagnostic> GetDiagnosticsStructureFileValidation(List<string> summaryXmlFilesPathList)
        {
            // Same pattern as the split check: the total is reset, the validator's steps are
            // forwarded, and the completed event follows its result.
            SummaryTestInfoCount = summaryXmlFilesPathList.Count;
            OnSummaryStructureValidationStarted(EventArgs.Empty);
            XmlStructureValidation xmlStructureValidation = new XmlStructureValidation(settings, summaryXmlFilesPathList);
            xmlStructureValidation.StepProcessed -= SummaryProcessor_StepProcessed;
            xmlStructureValidation.StepProcessed += SummaryProcessor_StepProcessed;
            List<MdfSummaryDiagnostic> errortt = xmlStructureValidation.PerformStructureValidation();
            OnSummaryStructureValidationCompleted(EventArgs.Empty);
            return errortt;
        }

        /// <summary>
        /// Lets a caller empty the summary processor's diagnostics between runs, because
        /// PerformComparison copies them as they stand.
        /// </summary>
        public void ClearSumDataProcessorDiagnosticList()
        {
            summaryProcessor.Diagnostics.Clear();
        }

        private void ResultGroupIdValidation(SummaryData testedSummaryData)
        {
            // Every id in every result group must occur in the IdList of some parameter group of
            // the same summary. For result ids {1, 2} and parameter ids {1}, one Fail is added,
            // for 2.
            foreach (var resultGroup in testedSummaryData.ResultGroupDictionary)
            {
                var summaryResultGroup = resultGroup.Value;
                if (summaryResultGroup.IdList.Count > 0)
                {
                    foreach (var id in summaryResultGroup.IdList)
                    {
                        if (!CheckIfResultGroupIdFoundInParamGroupDictionnary(testedSummaryData.ParameterGroupDictionary, id))
                        {
                            errortemp.DiagnosticDataList.Add(new MdfSummaryDiagnosticData(MdfSummaryDiagnosticType.Fail, string.Format(Ralsanex.Mxp.Module.Common.Properties.Resources.ErrorResultGroupIdNotFound, id, testedSummaryData.FileName)));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A linear scan that stops at the first group whose IdList contains the id; an empty
        /// dictionary gives false.
        /// </summary>
        private bool CheckIfResultGroupIdFoundInParamGroupDictionnary(Dictionary<int, SummaryElement> summaryParameterGroupDictionary, string resultGroupId)
        {
            foreach (var paramGroup in summaryParameterGroupDictionary)
            {
                var paramGroupElement = paramGroup.Value;
                if (paramGroupElement.IdList.Count > 0)
                {
                    if (paramGroupElement.IdList.Contains(resultGroupId))
                    {
                        return true;
                    }
                }
            }

            return false;
        }


        private int GetDiagnosticTypeCount(MdfSummaryDiagnosticType type)
        {
            // Counts whole diagnostics, one per list element, not the entries inside their
            // DiagnosticDataList.
            return globalErrorList.Count(error => error.DiagnosticType == type);
        }

        public int GetInfoCount()
        {
            return GetDiagnosticTypeCount(MdfSummaryDiagnosticType.Info);
        }

        public int GetWarningCount()
        {
            return GetDiagnosticTypeCount(MdfSummaryDiagnosticType.Warning);
        }

        public int GetFailCount()
        {
            return GetDiagnosticTypeCount(MdfSummaryDiagnosticType.Fail);
        }

        public int GetPassCount()
        {
            // Whatever is not Info, Warning or Fail counts as a pass: with 10 diagnostics, of
            // which 1 is Info, 2 are Warning and 3 are Fail, the result is 4.
            return GetTotalCount() - GetInfoCount() - GetWarningCount() - GetFailCount();
        }

        public int GetTotalCount()
        {
            return globalErrorList.Count;
        }

        private void SummaryProcessor_StepProcessed(object sender, EventArgs e)
        {
            OnStepProcessed(EventArgs.Empty);
        }

        /// <summary>
        /// Checks plain parameters and then plain results, each against the matching lookup of the
        /// same definition, with all findings going to errortemp.
        /// </summary>
        private void PerformEachSummaryDictionnaryValidation(SummaryData testedSummaryData, MdfData mdfDataToUse)
        {
            string testedFileName = testedSummaryData.FileName;

            var tempSummaryDictionary = testedSummaryData.ParameterDictionary;
            var tempMdfDictionary = mdfDataToUse.ParameterDictionary;
            ValidateTheDictionnary(tempSummaryDictionary, tempMdfDictionary, testedFileName, mdfDataToUse);

            tempSummaryDictionary = testedSummaryData.ResultDictionnary;
            tempMdfDictionary = mdfDataToUse.ResultDictionnary;
            ValidateTheDictionnary(tempSummaryDictionary, tempMdfDictionary, testedFileName, mdfDataToUse);
        }

        private void ValidateTheDictionnary(Dictionary<int, SummaryElement> summaryDictionaryTovalidate, Dictionary<string, MdfElement> mdfDictionaryUsedForComparison, string testedFileName, MdfData mdfDataToUse)
        {
            // Reads by key i from 0 to Count-1, so the summary dictionary's keys must run
            // contiguously from 0.
            for (int i = 0; i < summaryDictionaryTovalidate.Count; i++)
            {
                var tempName = summaryDictionaryTovalidate[i].ElementName;
                var tempValue = summaryDictionaryTovalidate[i].ElementValue;
                var mdfTagToValidate = ComparisonUtils.GetMdfElementFromDictionary(tempName, mdfDictionaryUsedForComparison);

                if (mdfTagToValidate != null)
                {
                    var castType = mdfTagToValidate.ElementType;
                    // A tag literally named "type" is checked against the element's TypeList. Any
                    // other tag goes through PerformValidation, where a non-empty result is a
                    // Fail.
                    if (tempName == "type")
                    {
                        ValidateTagNamedType(mdfTagToValidate, testedFileName, tempName, tempValue, castType);
                    }
                    else
                    {
                        string error = ComparisonUtils.PerformValidation(mdfTagToValidate, castType, testedFileName, tempName, tempValue);
                        if (!string.IsNullOrEmpty(error))
                        {
                            errortemp.DiagnosticDataList.Add(new MdfSummaryDiagnosticData(MdfSummaryDiagnosticType.Fail, error));
                        }
                    }
                }
                else
                {
                    // A summary tag with no counterpart in the definition is a Fail naming the
                    // definition's file name.
                    errortemp.DiagnosticDataList.Add(new MdfSummaryDiagnosticData(MdfSummaryDiagnosticType.Fail, string.Format(Ralsanex.Mxp.Module.Common.Properties.Resources.ErrorMdfUnknownTag, tempName, mdfDataToUse.FileName)));
                }
            }
        }

        private void PerformEachSummaryOrResultGroupDictionnaryValidation(SummaryData summaryDataToValidate, MdfData mdfDataToUse)
        {
            ValidateGroupParameterDictionnary(summaryDataToValidate.ParameterGroupDictionary, mdfDataToUse);
            ValidateGroupResultDictionnary(summaryDataToValidate.ResultGroupDictionary, mdfDataToUse);
        }

        /// <summary>
        /// Group checks only confirm that the group name exists in the definition's parameter-group
        /// lookup; values are not compared. Keys are read from 0 to Count-1, as with the plain
        /// dictionaries.
        /// </summary>
        private void ValidateGroupParameterDictionnary(Dictionary<int, SummaryElement> summaryGroupDictionaryTovalidate, MdfData mdfDataToUse)
        {
            for (int i = 0; i < summaryGroupDictionaryTovalidate.Count; i++)
            {
                var tempName = summaryGroupDictionaryTovalidate[i].ElementName;
                var mdfTagToValidate = ComparisonUtils.GetMdfElementFromDictionary(tempName, mdfDataToUse.ParameterGroupDictionary);

                if (mdfTagToValidate == null) 
                {
                    errortemp.DiagnosticDataList.Add(new MdfSummaryDiagnosticData(MdfSummaryDiagnosticType.Fail, string.Format(Ralsanex.Mxp.Module.Common.Properties.Resources.ErrorMdfUnknownGroupTag, tempName, mdfDataToUse.FileName)));
                }
            }
        }

        private void ValidateGroupResultDictionnary(Dictionary<int, SummaryElement> summaryGroupDictionaryTovalidate, MdfData mdfDataToUse)
        {
            for (int i = 0; i < summaryGroupDictionaryTovalidate.Count; i++)
            {
                var tempName = summaryGroupDictionaryTovalidate[i].ElementName;
                // Result groups are looked up in the result-group lookup and report the same
                // unknown-group message.
                var mdfTagToValidate = ComparisonUtils.GetMdfElementFromDictionary(tempName, mdfDataToUse.ResultGroupDictionary);

                if (mdfTagToValidate == null)
                {
                    errortemp.DiagnosticDataList.Add(new MdfSummaryDiagnosticData(MdfSummaryDiagnosticType.Fail, string.Format(Ralsanex.Mxp.Module.Common.Properties.Resources.ErrorMdfUnknownGroupTag, tempName, mdfDataToUse.FileName)));
                }
            }
        }

        /// <summary>
        /// Checks the result-blob section of one summary against the summary's own file name and
        /// the PNG list chosen for it.
        /// </summary>
        private void PerformEachResultBlobDictionnaryValidation(Dictionary<int, SummaryElement> resultBlobDictionaryTovalidate, string testedSummaryXmlFileName, List<string> summaryPngFilesList)
        {
            // Entry 0 is the blob entry naming the summary file itself, and entries 1 onward are
            // images. An empty dictionary skips all blob checks.
            if (resultBlobDictionaryTovalidate.Count > 0)
            {
                var tempName = resultBlobDictionaryTovalidate[0].ElementName;
                var tempValue = resultBlobDictionaryTovalidate[0].ElementValue;

                // The comparison is ordinal, so case must match exactly: a value of Run.xml for a
                // summary named run.xml is a Fail.
                if (string.CompareOrdinal(tempValue, testedSummaryXmlFileName) != 0)
                {
                    errortemp.DiagnosticDataList.Add(new MdfSummaryDiagnosticData(MdfSummaryDiagnosticType.Fail, string.Format(Ralsanex.Mxp.Module.Common.Properties.Resources.ErrorBlobFileNameNotFound, tempValue, testedSummaryXmlFileName)));
                }


                ValidatePngFileIsPresentInPngFileList(resultBlobDictionaryTovalidate, summaryPngFilesList);

                // The value and name are passed in this order, so the extension of entry 0's value
                // is mapped and compared with entry 0's element name.
                BlogTypeTagInnerTextValidation(tempValue, tempName);

                // Finally warns when more PNG files carry this summary's name prefix than there
                // are image entries.
                ValidatePresenceOfAllConcernedPngFiles(resultBlobDictionaryTovalidate, testedSummaryXmlFileName, summaryPngFilesList);
            }
        }

        /// <summary>
        /// Returns the definition whose test name and major number both equal the summary's, or
        /// null after recording why none matched.
        /// </summary>
        private MdfData GetCorrespondantMdfData(IEnumerable<MdfData> mdfData, SummaryData summaryData, int displayResults)
        {
            // Creates a fresh errortemp before the search, so a lookup failure is reported on its
            // own diagnostic.
            errortemp = new MdfSummaryDiagnostic(summaryData.TestName, summaryData.MajorNumber, summaryData.FileName, string.Empty, string.Empty, displayResults);

            foreach (var mdfdatas in mdfData)
            {
                var isTestNameFound = summaryData.TestName == mdfdatas.TestName;
                var isMajorNumberFound = summaryData.MajorNumber == mdfdatas.MajorNumber;
                // The first definition with the same test name decides. A major-number mismatch is
                // reported and null is returned without looking at later definitions, even one
                // with the same name and a matching major number.
                if (isTestNameFound)
                {
                    if (isMajorNumberFound) 
                    {
                        return mdfdatas;
                    }

                    errortemp.SubFolderPath = mdfdatas.MdfFilepath;
                    errortemp.DiagnosticDataList.Add(new MdfSummaryDiagnosticData(MdfSummaryDiagnosticType.Fail, string.Format(Ralsanex.Mxp.Module.Common.Properties.Resources.ErrorMdfIncompatible, mdfdatas.TestName, summaryData.MajorNumber, mdfdatas.MajorNumber)));
                    globalErrorList.Add(errortemp);
                    return null;
                }
            }

            // Reached only when no definition shares the test name. Both failure paths add
            // errortemp to globalErrorList themselves.
            errortemp.DiagnosticDataList.Add(new MdfSummaryDiagnosticData(MdfSummaryDiagnosticType.Fail, string.Format(Ralsanex.Mxp.Module.Common.Properties.Resources.ErrorMdfNotFound, summaryData.TestName)));
            globalErrorList.Add(errortemp);
            return null;
        }


        /// <summary>
        /// Reports into errortemp; castType is used only in the final message.
        /// </summary>
        private void ValidateTagNamedType(MdfElement mdfElt, string testedFileName, string testedName, string testedValue, string castType)
        {
            bool isTypeLegit = false;
            // Every type in TypeList is tried. A true result from any one makes the value
            // acceptable, but error text from the other attempts is still recorded. An empty
            // TypeList always ends in the format Fail below.
            foreach (var aType in mdfElt.TypeList)
            {
                string error;
                bool isTypeError = ComparisonUtils.PerformTypeTagValidation(mdfElt, aType, testedFileName, testedName, testedValue, out error);
                if (!string.IsNullOrEmpty(error))
                {
                    errortemp.DiagnosticDataList.Add(new MdfSummaryDiagnosticData(MdfSummaryDiagnosticType.Fail, error));
                }

                if (isTypeError)
                {
                    isTypeLegit = true;
                }
            }

            if (!isTypeLegit)
            {
                errortemp.DiagnosticDataList.Add(new MdfSummaryDiagnosticData(MdfSummaryDiagnosticType.Fail, string.Format(Ralsanex.Mxp.Module.Common.Properties.Resources.ErrorTagValueFormat, testedName, castType)));
            }
        }

        private void ValidatePngFileIsPresentInPngFileList(Dictionary<int, SummaryElement> resultBlobDictionaryTovalidate, List<string> summaryPngFilesList)
        {
            // Starts at 1 to skip the blob entry. ElementAt follows the dictionary's enumeration
            // order, not its keys, and each image name must exactly equal an entry of the PNG
            // list.
            for (int i = 1; i < resultBlobDictionaryTovalidate.Count; i++)
            {
                var tempValue2 = resultBlobDictionaryTovalidate.ElementAt(i).Value.ElementValue;
                if (!summaryPngFilesList.Contains(tempValue2))
                {
                    errortemp.DiagnosticDataList.Add(new MdfSummaryDiagnosticData(MdfSummaryDiagnosticType.Fail, string.Format(Ralsanex.Mxp.Module.Common.Properties.Resources.ErrorBlobImageNameNotFound, tempValue2)));
                }
            }
        }

        private void BlogTypeTagInnerTextValidation(string testedSummaryFileName, string blobTagTypeValue)
        {
            // Takes the text after the last dot, so archive.tar.gz gives gz. The type mapped by
            // ComparisonUtils must equal the blob tag text, and an empty mapping and a missing dot
            // are each their own Fail.
            int dotPosition = testedSummaryFileName.LastIndexOf(".", System.StringComparison.Ordinal);
            if (dotPosition != -1)
            {
                string testFileNameExtension = testedSummaryFileName.Substring(dotPosition + 1);
                string tempFile = ComparisonUtils.GetFileTypeVariable(testFileNameExtension);
                if (!string.IsNullOrEmpty(tempFile))
                {
                    if (tempFile != blobTagTypeValue)
                    {
                        errortemp.DiagnosticDataList.Add(new MdfSummaryDiagnosticData(MdfSummaryDiagnosticType.Fail, string.Format(Ralsanex.Mxp.Module.Common.Properties.Resources.ErrorIncorrectFileType, blobTagTypeValue, testFileNameExtension)));
                    }
                }
                else
                {
                    errortemp.DiagnosticDataList.Add(new MdfSummaryDiagnosticData(MdfSummaryDiagnosticType.Fail, string.Format(Ralsanex.Mxp.Module.Common.Properties.Resources.ErrorUnknownFileExtension, testedSummaryFileName)));
                }
            }
            else
            {
                errortemp.DiagnosticDataList.Add(new MdfSummaryDiagnosticData(MdfSummaryDiagnosticType.Fail, string.Format(Ralsanex.Mxp.Module.Common.Properties.Resources.ErrorNoFileExtension, testedSummaryFileName)));
            }
        }

        /// <summary>
        /// Compares how many PNG files carry the summary's base name with how many image entries
        /// the blob section lists.
        /// </summary>
        private void ValidatePresenceOfAllConcernedPngFiles(Dictionary<int, SummaryElement> resultBlobDictionaryTovalidate, string testedSummaryXmlFileName, IEnumerable<string> summaryPngFilesList)
        {
            string tempPngNameMidPart = string.Empty;
            var tempPngFilesList = new List<string>();
            int dotPosition = testedSummaryXmlFileName.LastIndexOf(".", System.StringComparison.Ordinal);
            if (dotPosition != -1)
            {
                // For run.xml the prefix is run_. With no dot the prefix stays empty, and the PNG
                // count check cannot warn.
                tempPngNameMidPart = testedSummaryXmlFileName.Substring(0, dotPosition) + "_";
            }

            if (!string.IsNullOrEmpty(tempPngNameMidPart))
            {
                foreach (var pngFile in summaryPngFilesList)
                {
                    // This is a substring match, so myrun_1.png also matches the prefix run_.
                    if (pngFile.Contains(tempPngNameMidPart))
                    {
                        tempPngFilesList.Add(pngFile);
                    }
                }
            }

            // The blob dictionary count includes entry 0, so one is subtracted to compare only
            // against the image entries.
            if (tempPngFilesList.Count > 0 && resultBlobDictionaryTovalidate.Count > 1 && tempPngFilesList.Count > resultBlobDictionaryTovalidate.Count - 1)
            {
                // Three matching PNGs and a blob dictionary of three entries (two images) give 3 >
                // 2 and raise this Warning.
                errortemp.DiagnosticDataList.Add(new MdfSummaryDiagnosticData(MdfSummaryDiagnosticType.Warning, string.Format(Ralsanex.Mxp.Module.Common.Properties.Resources.ErrorImageNameNotFoundBlob, tempPngNameMidPart)));
            }
        }

        protected virtual void OnStepProcessed(EventArgs e)
        {
            StepProcessed?.Invoke(this, e);
        }

        protected virtual void OnSummarySplitListStarted(EventArgs e)
        {
            SummarySplitListStarted?.Invoke(this, e);
        }

        protected virtual void OnSummaryStructureValidationStarted(EventArgs e)
        {
            SummaryStructureValidationStarted?.Invoke(this, e);
        }

        protected virtual void OnXmlFilesListGettingStarted(EventArgs e)
        {
            XmlFilesListGettingStarted?.Invoke(this, e);
        }

        protected virtual void OnPngFilesGenerated(EventArgs e)
        {
            PngFilesGenerated?.Invoke(this, e);
        }

        protected virtual void OnSummaryStructureValidationCompleted(EventArgs e)
        {
            SummaryStructureValidationCompleted?.Invoke(this, e);
        }

        protected virtual void OnSummarySplitListGenerated(EventArgs e)
        {
            SummarySplitListGenerated?.Invoke(this, e);

        }

        protected virtual void OnSummaryListStarted(EventArgs e)
        {
            SummaryListStarted?.Invoke(this, e);
        }

        protected virtual void OnSummaryListGenerated(EventArgs e)
        {
            SummaryListGenerated?.Invoke(this, e);
        }

        protected virtual void OnMdfListGenerated(EventArgs e)
        {
            MdfListGenerated?.Invoke(this, e);
        }

        protected virtual void OnerrorListUpdated(EventArgs e)
        {
            errorListUpdated?.Invoke(this, e);
        }

        /// <summary>
        /// Rejects null; PerformComparison and the validators it creates read this value.
        /// </summary>
        public SummaryValidationSettings Settings
        {
            get => settings;
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentException("The settings are null.");
                }

                settings = value;
            }
        }

        /// <summary>
        /// Assigning a list replaces the collection that the count methods read and raises
        /// errorListUpdated at once.
        /// </summary>
        public Collection<MdfSummaryDiagnostic> ErrorList
        {
            get => globalErrorList;
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentException("The global error list is null.");
                }

                globalErrorList = value;
                OnerrorListUpdated(EventArgs.Empty);
            }
        }
    }
}
