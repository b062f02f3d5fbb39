/*
 * Adapts one bidirectional OLM measurement, made of an A-to-B and a B-to-A acquisition plus their
 * combined results, to the reporting application's measurement model. The constructor snapshots
 * the thresholds read from the file and applies application thresholds. It then builds the
 * identification and summary groups, the measurement-window row and the filter caption lists from
 * the object held in MeasurementReaderObject. UpdateMeasurements is the single edit entry point:
 * it picks a branch from a field's Name or Caption, reanalyses or re-thresholds the wrapped
 * measurement, rebuilds the affected groups and columns, and recomputes the verdict.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Services;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.iOLM;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;

using Convert = System.Convert;
using ThresholdsValidator = Ralsanex.Olm.ThresholdsValidator;
namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    public class OlmBdrMeasurement : IMeasurement, IExtendedMeasurementForCertification
    {
        /// <summary>
        /// Builds the Summary groups. It is recreated when thresholds, splitter ratios, the
        /// distance unit or custom element counts change, and UpdateInfo reuses it for file types
        /// other than "iOLM BDR".
        /// </summary>
        private MeasurementSummaryInformation summaryInformation;

        /// <summary>
        /// Summary groups stored under the Summary key of MeasurementData; FillMeasurementData adds
        /// or replaces them there.
        /// </summary>
        private Groups summaryGroups;

        /// <summary>
        /// Identification groups built by BuildMeasurementData. Equals, GetLocations, the window
        /// fields and the matching identifiers all reach their fields through MeasurementData, by
        /// group key.
        /// </summary>
        private Groups identificationGroups;

        /// <summary>
        /// Clone of the overall thresholds taken in the constructor, after any old-format
        /// conversion. SetThresholdsData(replaceFileThresholds: true) restores the wrapped
        /// measurement from a clone of it when file thresholds are in use. Several edit paths
        /// retake the snapshot, so a later restore keeps those edits.
        /// </summary>
        public Ralsanex.Olm.Thresholds OriginalThreshodsFromFile;

        /// <summary>
        /// Snapshot of the A-to-B thresholds; it is taken, refreshed and restored together with the
        /// other two snapshots.
        /// </summary>
        public Ralsanex.Olm.Thresholds OriginalAbThreshodsFromFile;

        /// <summary>
        /// Snapshot of the B-to-A thresholds, handled together with the other two.
        /// </summary>
        public Ralsanex.Olm.Thresholds OriginalBaThreshodsFromFile;

        /// <summary>
        /// Plug-specific window columns from the last BuildMeasurementWindow call; the
        /// certification view is added to this same collection after threshold and analysis edits.
        /// </summary>
        private FieldCollection measureWinOlmFields = new FieldCollection();

        /// <summary>
        /// Captions for the location filter view. Each of these lists is filled once by
        /// InitFilterString and stored by reference in FilterInfo.
        /// </summary>
        private readonly List<string> locationFilterString = new List<string>();

        private readonly List<string> instrumentsFilterString = new List<string>();

        private readonly List<string> operatorsFilterString = new List<string>();

        private readonly List<string> jobFilterString = new List<string>();

        /// <summary>
        /// Captions for the main OLM filter view. Besides the fixed entries, per-wavelength link
        /// loss and ORL captions are appended as those columns are created. BuildMeasurementWindow
        /// runs before InitFilterString in the constructor, so those captions come ahead of the
        /// fixed ones.
        /// </summary>
        private readonly List<string> olmFilterString = new List<string>();

        /// <summary>
        /// Replaced by a fresh list from InitCertificationFilterString at initialisation and at the
        /// start of every UpdateMeasurements call. It is then passed to AddCertificationView and
        /// synchronised into FilterInfo.
        /// </summary>
        private List<string> certificationFilterString = new List<string>();

        public bool SupportMainMeasurement { get; set; } = true;

        public bool CanBeDeleted { get; set; }

        public bool CanBeMerged { get; set; }

        public ThresholdItemCollection CustomThresholds { get; set; } = new ThresholdItemCollection();

        /// <summary>
        /// Returns a new empty list on every call, so this measurement offers no identifiers for
        /// main-measurement selection.
        /// </summary>
        public List<string> GetIdentifiersForMainMeasurement()
        {
            return new List<string>();
        }

        public MeasurementDirection Direction { get; set; } = MeasurementDirection.None;

        public FieldOfApplication FieldOfApplication { get; set; } = FieldOfApplication.None;

        public DateTime AcquisitionDateTime { get; set; }

        public FieldCollection MatchingInfo { get; set; } = new FieldCollection();

        public GroupsCollection MeasurementData { get; set; } = new GroupsCollection();

        public ResultDataTableCollection MeasurementResultData { get; set; } = new ResultDataTableCollection();

        public ThresholdItemCollection MeasurementThresholds { get; set; } = new ThresholdItemCollection();

        public Verdict Status { get; set; } = Verdict.Undetermined;

        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        /// <summary>
        /// The steps run in a required order. The old-format conversion comes before the threshold
        /// snapshots, so they capture converted data. MeasurementReaderObject and
        /// IsIcertMeasurement must be set before ApplyDynamicThresholds and BuildMeasurementData
        /// read them. FilterInfo must exist before BuildMeasurementData, whose window step writes
        /// certification filters into it. BuildInitialData needs the groups and window info that
        /// BuildMeasurementData creates.
        /// </summary>
        public OlmBdrMeasurement(OlmBidirectionalMeasurement measure, ITestFile testFile)
        {
            TestFile = testFile;
            FieldOfApplication = FieldOfApplication.OpticalFiber;
            CustomProperties.Add("IsBdrMeasurement", true);
            // Only files of type "iOLM BDR" or "JOB" go through the old-measurement conversion;
            // other file types keep the measurement as read.
            if (testFile.FileType == "iOLM BDR" || testFile.FileType == "JOB")
            {
                OlmBaseFileProcessing.ModifyIfOldMeasurement(measure);
            }

            MeasurementReaderObject = measure;
            // Each snapshot is a separate Clone of the current thresholds. SetThresholdsData later
            // restores from clones of these, so the snapshots themselves are never handed to the
            // measurement.
            OriginalThreshodsFromFile = measure.Thresholds.Clone() as Ralsanex.Olm.Thresholds;
            OriginalAbThreshodsFromFile = measure.MeasurementAB.Thresholds.Clone() as Ralsanex.Olm.Thresholds;
            OriginalBaThreshodsFromFile = measure.MeasurementBA.Thresholds.Clone() as Ralsanex.Olm.Thresholds;
            IsIcertMeasurement = measure.MeasurementAB.IsiCERT;
            FilterInfo = new Dictionary<string, List<string>>();
            MeasurementType = "iOLM BDR";
            Direction = MeasurementDirection.None;
            ApplyDynamicThresholds();
            BuildMeasurementData();
            BuildInitialData(measure);
            AcquisitionDateTime = measure.DateTime;
            // Wavelengths are rounded only after the data and the window have been built, so those
            // steps see the values as read.
            RoundWavelengths(measure.MeasurementAB);
            RoundWavelengths(measure.MeasurementBA);
            CanBeDeleted = false;
        }

        /// <summary>
        /// JobFileDetails is assigned only after the chained constructor has finished. During that
        /// run SetMeasurementStatus could not copy the verdict to the job, and BuildMeasurementData
        /// skipped the test-flow comments, so the comments are fetched here. A null jobFileDetails
        /// leaves a plain BDR measurement.
        /// </summary>
        public OlmBdrMeasurement(OlmData olmData, Guid jobId, OlmBidirectionalMeasurement olmMeasure, ITestFile testFile, JobFileData jobFileDetails)
            : this(olmMeasure, testFile)
        {
            JobFileDetails = jobFileDetails;
            if (JobFileDetails != null)
            {
                JobComments.GetTestFlowCommentFields(JobFileDetails, this);
                jobFileDetails.SaveAsSupportedExtensions.Add("iOLM File(*.iolmbdr)|*.iolmbdr");
            }
        }

        /// <summary>
        /// Rounds each used wavelength, stored in metres, directly in the array returned by
        /// WavelengthsUsed. DWDM traces keep 12 decimals (picometres) and all others 9 (whole
        /// nanometres). Example: 1.5501234567e-6 becomes 1.550123e-6 for DWDM and 1.55e-6
        /// otherwise. A null array is left alone.
        /// </summary>
        private static void RoundWavelengths(OlmMeasurement measurement)
        {
            double[] wavelengths = measurement.WavelengthsUsed;
            if (wavelengths == null)
            {
                return;
            }

            int decimals = (measurement.OtdrTraceType == OtdrTraceType.Dwdm) ? 12 : 9;
            for (int index = 0; index < wavelengths.Length; index++)
            {
                wavelengths[index] = Math.Round(wavelengths[index], decimals);
            }
        }

        /// <summary>
        /// Rebuilds everything derived from the wrapped measurement. Thresholds are set before the
        /// status is computed. MeasurementData is emptied, so FillMeasurementData adds fresh
        /// groups. The groups must exist before BuildMeasurementWindow reads models, serials and
        /// locations from them. The window must exist before the threshold information uses its
        /// measurement ID. Also called for ApplicationThreshold edits and by ApplyConfiguration.
        /// </summary>
        public void BuildMeasurementData()
        {
            // The iCERT flag is taken from the helper before any threshold is changed, and is
            // handed to the summary built below.
            bool flag = OlmBaseFileProcessing.IsICertMeasurement(this);
            SetThresholdsData();
            SetStatus();
            MeasurementData.Clear();
            OlmBidirectionalMeasurement olmBidirectionalMeasurement = MeasurementReaderObject as OlmBidirectionalMeasurement;
            // The bidirectional correction runs on the A-to-B thresholds; when it reports a
            // change, the file is flagged as modified.
            if (BidirThresholdsCorrector.CorrectBidirThresholds(olmBidirectionalMeasurement?.MeasurementAB))
            {
                TestFile.IsModified = true;
            }

            // BA and overall thresholds are re-derived from AB after the correction, so all three
            // sets agree with it.
            CloneUnidirBidirThresholds(olmBidirectionalMeasurement);
            // MeasurementWindowInfo is still null on the first build, hence the null-conditional
            // access to the measurement ID; later rebuilds pass the existing ID.
            identificationGroups = new Groups(Ralsanex.FastReporter.Common.Properties.Resources.Identification, OtdrOlmMeasurementIdentificationInformation.BuildIdentificationGroups(olmBidirectionalMeasurement, TestFile.FileName, MeasurementWindowInfo?.MeasurementId?.Value, Direction, BaseServiceRepository.ReportSettings, MeasurementType == Ralsanex.FastReporter.iOLM.Properties.Resources.MeasurementTypeIOLM_Config, TestFile.IsFileInMemory));
            summaryInformation = new MeasurementSummaryInformation(this, olmBidirectionalMeasurement, false, flag);
            summaryGroups = new Groups(Ralsanex.FastReporter.iOLM.Properties.Resources.Summary, summaryInformation.GetSummaryGroups());
            FillMeasurementData();
            BuildMeasurementWindow(olmBidirectionalMeasurement);
            // The second argument joins the measurement ID display value and the file name, e.g.
            // ID "1" and file "link.iolm" give "1link.iolm".
            MeasurementThresholds = new MeasurementThresholdInformation().BuildThresholdInformation(olmBidirectionalMeasurement, MeasurementWindowInfo.MeasurementId.DisplayValue + TestFile.FileName, MeasurementType, OtdrOlmBaseMeasurement.GetFiberTypes(this, isBidir: true));
            if (JobFileDetails != null)
            {
                JobComments.GetTestFlowCommentFields(JobFileDetails, this);
            }
        }

        /// <summary>
        /// The worst state across every detailed status entry wins, in the order Unacceptable, then
        /// Invalid, then Pass. Once Unacceptable is set, a later Invalid entry cannot lower it. An
        /// empty status dictionary counts as Invalid, not Pass, so a measurement with no results
        /// never shows as passing.
        /// </summary>
        private void SetStatus()
        {
            // Resetting to Undetermined makes SetMeasurementStatus always adopt the new verdict,
            // because an Undetermined status accepts any value. Its merge rule only matters when
            // Status already holds a verdict.
            Status = Verdict.Undetermined;
            MeasureState globalState = MeasureState.Pass;
            Dictionary<string, MeasureState> detailedStatus = (MeasurementReaderObject as OlmBidirectionalMeasurement).GetDetailedStatus();
            if (detailedStatus.Count > 0)
            {
                // Example: entries Pass, Invalid, Fail, Invalid give Fail; entries Pass, Invalid,
                // Pass give Invalid; entries Pass, Pass give Pass.
                foreach (KeyValuePair<string, MeasureState> item in detailedStatus)
                {
                    if (item.Value == MeasureState.Fail)
                    {
                        globalState = MeasureState.Fail;
                    }
                    else if (item.Value == MeasureState.Invalid && globalState != MeasureState.Fail)
                    {
                        globalState = MeasureState.Invalid;
                    }
                }
            }
            else
            {
                globalState = MeasureState.Invalid;
            }

            SetMeasurementStatus(globalState);
        }

        /// <summary>
        /// Merges a verdict into Status. Fail always overrides, an Undetermined status takes any
        /// verdict, and a Pass status is replaced by any verdict except Undetermined. Any other
        /// current status is kept unless the new verdict is Fail.
        /// </summary>
        private void SetMeasurementStatus(MeasureState globalState)
        {
            Verdict verdictFromMeasureState = OtdrOlmStatusCalculation.GetVerdictFromMeasureState(globalState);
            if (verdictFromMeasureState == Verdict.Fail)
            {
                Status = verdictFromMeasureState;
            }
            else if (Status == Verdict.Undetermined)
            {
                Status = verdictFromMeasureState;
            }
            else if (Status == Verdict.Pass && verdictFromMeasureState != Verdict.Undetermined)
            {
                Status = verdictFromMeasureState;
            }

            // The job receives the raw verdict of this call, not the merged Status.
            UpdateJobFileDetailsStatus(verdictFromMeasureState);
        }

        private void UpdateJobFileDetailsStatus(Verdict currentState)
        {
            if (JobFileDetails != null)
            {
                JobFileDetails.Verdict = currentState;
            }
        }

        public string DisplayType { get; set; }

        /// <summary>
        /// Two measurements are equal only when all of these agree: file type, measurement type and
        /// acquisition time, plus the unit serial number and unit model at both Location A and
        /// Location B. Models are compared after trimming and serials exactly. The other
        /// measurement's data is built on demand if it is null or empty. If this measurement's own
        /// data is empty, the result is false.
        /// </summary>
        public bool Equals(IMeasurement measurementToCompare)
        {
            bool result = false;
            if (TestFile.FileType == measurementToCompare.TestFile.FileType && MeasurementType == measurementToCompare.MeasurementType)
            {
                if (measurementToCompare.MeasurementData == null || (measurementToCompare.MeasurementData != null && measurementToCompare.MeasurementData.Count == 0))
                {
                    measurementToCompare.BuildMeasurementData();
                }

                if (MeasurementData.Count > 0)
                {
                    Group group = MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.LocationA];
                    Group group2 = measurementToCompare.MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.LocationA];
                    Group group3 = MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.LocationB];
                    Group group4 = measurementToCompare.MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.LocationB];
                    if (AcquisitionDateTime == measurementToCompare.AcquisitionDateTime && group.Fields["Unit Serial Number"].Value.ToString() == group2.Fields["Unit Serial Number"].Value.ToString() && group.Fields["Unit model"].Value.ToString().Trim() == group2.Fields["Unit model"].Value.ToString().Trim() && group3.Fields["Unit Serial Number"].Value.ToString() == group4.Fields["Unit Serial Number"].Value.ToString() && group3.Fields["Unit model"].Value.ToString().Trim() == group4.Fields["Unit model"].Value.ToString().Trim())
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        public Dictionary<string, List<string>> FilterInfo { get; set; }

        public object MeasurementReaderObject { get; set; }

        public string MeasurementType { get; set; }

        public MeasurementWindowInfo MeasurementWindowInfo { get; set; }

        /// <summary>
        /// Has no body, so exporting to a data set adds nothing for this measurement type.
        /// </summary>
        public void BuildExportReportDataBase(List<IMeasurement> selectedMEasurements, DataSet dataset, string name)
        {
        }

        public ITestFile TestFile { get; set; }

        /// <summary>
        /// Single entry point for edits. Certification state is reset before any branch runs.
        /// NewElement, identifier and fiber-ID edits, and DISTANCEUNIT return early. The other
        /// branches fall through to the shared status refresh at the end, which runs only when the
        /// caption is ConfigData or the name is in the list built there.
        /// </summary>
        public void UpdateMeasurements(Field field)
        {
            // Every edit except an application-threshold change marks the job as modified.
            if (JobFileDetails != null && !field.Name.Equals("ApplicationThreshold"))
            {
                JobFileDetails.IsModified = true;
            }

            CertificationStandardFieldsApplied = new List<Field>();
            certificationFilterString = OlmBaseFileProcessing.InitCertificationFilterString();
            OlmBidirectionalMeasurement olmBidirectionalMeasurement = (OlmBidirectionalMeasurement)MeasurementReaderObject;
            if (field.Name == "NewElement")
            {
                // A new element only needs a verdict refresh. The measurement status is recomputed
                // and the file status reset to Undetermined before SetFileStatus runs, when the
                // file implements ITestFileStatus. Both window rows then show the result.
                SetStatus();
                MeasurementWindowInfo.Status.Value = OtdrOlmStatusCalculation.GetStatus(Status);
                TestFile.Status = Verdict.Undetermined;
                if (TestFile is ITestFileStatus)
                {
                    ((ITestFileStatus)TestFile).SetFileStatus();
                }

                TestFile.FileWindowInfo.Status.Value = OtdrOlmStatusCalculation.GetStatus(TestFile.Status);
                return;
            }
            else if (field.Name == "Custom Element")
            {
                // After custom elements change, the element data is synchronised and the named
                // thresholds are reapplied. The overall and AB sets get connector, reflectance,
                // splice and coupler thresholds; the BA set gets connector, reflectance and splice
                // only.
                olmBidirectionalMeasurement.CustomElements = olmBidirectionalMeasurement.CustomElements.Clone() as CustomElementCollection;
                olmBidirectionalMeasurement.PerformDataSync();
                olmBidirectionalMeasurement.Thresholds.Otdr.ApplyAllNamedConnectorLoss(olmBidirectionalMeasurement.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                olmBidirectionalMeasurement.Thresholds.Otdr.ApplyAllNamedReflectance(olmBidirectionalMeasurement.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                olmBidirectionalMeasurement.Thresholds.Otdr.ApplyAllNamedSpliceLoss(olmBidirectionalMeasurement.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                olmBidirectionalMeasurement.Thresholds.Otdr.ApplyAllNamedCouplerLoss(olmBidirectionalMeasurement.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                olmBidirectionalMeasurement.Thresholds.Otdr.ApplyAllNamedCouplerReflectance(olmBidirectionalMeasurement.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                olmBidirectionalMeasurement.MeasurementAB.Thresholds.Otdr.ApplyAllNamedConnectorLoss(olmBidirectionalMeasurement.MeasurementAB.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                olmBidirectionalMeasurement.MeasurementAB.Thresholds.Otdr.ApplyAllNamedReflectance(olmBidirectionalMeasurement.MeasurementAB.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                olmBidirectionalMeasurement.MeasurementAB.Thresholds.Otdr.ApplyAllNamedSpliceLoss(olmBidirectionalMeasurement.MeasurementAB.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                olmBidirectionalMeasurement.MeasurementBA.Thresholds.Otdr.ApplyAllNamedConnectorLoss(olmBidirectionalMeasurement.MeasurementBA.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                olmBidirectionalMeasurement.MeasurementBA.Thresholds.Otdr.ApplyAllNamedReflectance(olmBidirectionalMeasurement.MeasurementBA.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                olmBidirectionalMeasurement.MeasurementBA.Thresholds.Otdr.ApplyAllNamedSpliceLoss(olmBidirectionalMeasurement.MeasurementBA.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                MeasurementThresholds.Clear();
                // With file thresholds in use, all three snapshots are retaken so a later restore
                // keeps the new elements. Otherwise only the named element collections of the
                // overall thresholds are copied into the overall snapshot, for entries whose
                // wavelengths are exactly equal; the AB and BA snapshots stay as they were.
                if (OlmProperties.CreateInstance().UseThresholdsFromFile)
                {
                    OriginalThreshodsFromFile = olmBidirectionalMeasurement.Thresholds.Clone() as Ralsanex.Olm.Thresholds;
                    OriginalAbThreshodsFromFile = olmBidirectionalMeasurement.MeasurementAB.Thresholds.Clone() as Ralsanex.Olm.Thresholds;
                    OriginalBaThreshodsFromFile = olmBidirectionalMeasurement.MeasurementBA.Thresholds.Clone() as Ralsanex.Olm.Thresholds;
                }
                else
                {
                    foreach (BasicThreshold thresholdFromMeasure in olmBidirectionalMeasurement.Thresholds.Otdr)
                    {
                        foreach (BasicThreshold originalThreshold in OriginalThreshodsFromFile.Otdr)
                        {
                            if (thresholdFromMeasure.Wavelength == originalThreshold.Wavelength)
                            {
                                originalThreshold.NamedConnectorLoss = thresholdFromMeasure.NamedConnectorLoss.Clone() as NamedThresholdCollection;
                                originalThreshold.NamedReflectance = thresholdFromMeasure.NamedReflectance.Clone() as NamedThresholdCollection;
                                originalThreshold.NamedSpliceLoss = thresholdFromMeasure.NamedSpliceLoss.Clone() as NamedThresholdCollection;
                                originalThreshold.NamedCouplerLoss = thresholdFromMeasure.NamedCouplerLoss.Clone() as NamedThresholdCollection;
                                originalThreshold.NamedCouplerReflectance = thresholdFromMeasure.NamedCouplerReflectance.Clone() as NamedThresholdCollection;
                            }
                        }
                    }
                }

                MeasurementThresholds = new MeasurementThresholdInformation().BuildThresholdInformation(olmBidirectionalMeasurement, MeasurementWindowInfo.MeasurementId.DisplayValue + TestFile.FileName, MeasurementType, OtdrOlmBaseMeasurement.GetFiberTypes(this, isBidir: true));
            }
            else if (field.Caption.Contains(Ralsanex.FastReporter.iOLM.Properties.Resources.Splitter_Ratio_Stage))
            {
                // A caption containing the splitter-ratio-stage text rebuilds the summary from the
                // wrapped measurement and puts it back into MeasurementData under the Summary key.
                OlmBidirectionalMeasurement measureBidirectional = UpdateSplitterStageRatio(field);
                summaryInformation.GetSummaryGroups().Clear();
                summaryInformation = new MeasurementSummaryInformation(this, measureBidirectional, false, IsIcertMeasurement);
                summaryGroups = new Groups(Ralsanex.FastReporter.iOLM.Properties.Resources.Summary, summaryInformation.GetSummaryGroups());
                MeasurementData[Ralsanex.FastReporter.iOLM.Properties.Resources.Summary] = summaryGroups;
            }
            else if (field.Caption == "Value" || field.Caption == "FieldCaption" || Ralsanex.FastReporter.Common.Properties.Resources.FiberId.Equals(field.Caption, StringComparison.CurrentCultureIgnoreCase) || field.Caption.ToLower() == "fiber id")
            {
                // A fiber-ID edit is pushed to every measurement of the file that has data, this
                // one included. For each, the identifier captioned "fiber id" receives a new field
                // captioned "Value" through UpdateMeasurements. That caption matches the
                // single-identifier test, not the fiber-ID test, so the call does not come back
                // into this loop.
                if (Ralsanex.FastReporter.Common.Properties.Resources.FiberId.Equals(field.Caption, StringComparison.CurrentCultureIgnoreCase) || field.Caption.ToLower() == "fiber id")
                {
                    foreach (IMeasurement fileMeasurement in from measurement in TestFile.Measurements
                                                   where measurement.MeasurementData != null && measurement.MeasurementData.Count > 0
                                                   select measurement)
                    {
                        foreach (CustomIdentifierField identifierField in fileMeasurement.MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.Identifiers].Fields)
                        {
                            // Case-insensitive match on the literal caption "fiber id"; only the
                            // first such field per measurement is updated.
                            if (!(identifierField.Caption.ToLower() != "fiber id"))
                            {
                                Field fiberIdField = new Field(identifierField.Name, "Value", field.Value);
                                fileMeasurement.UpdateMeasurements(fiberIdField);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // The identifier is written into the measurement first. Then the identifier
                    // column, the Identifiers group, the Locations column and the matching
                    // identifiers are refreshed in that order. GetLocations and
                    // UpdateMatchingIdentifiers read the rebuilt group, so the group has to be
                    // replaced before them.
                    UpdateCustomIdenfiers(field);
                    MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(this);
                    BaseServiceRepository.MeasurementSelectionService.MeasurementsToRefresh.Add(this);
                    MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.Identifiers] = CustomIdentifiers.BuildCustomIdentifier(olmBidirectionalMeasurement, MeasurementType == Ralsanex.FastReporter.iOLM.Properties.Resources.MeasurementTypeIOLM_Config, 40, Utilities.GetMeasurementIdByFileName(TestFile?.FileName, MeasurementWindowInfo?.MeasurementId?.Value));
                    MeasurementWindowInfo.PlugSpecificFields["Locations"].Value = GetLocations();
                    BaseServiceRepository.MeasurementSelectionService.MeasurementsToRefresh.Add(this);
                    UpdateMatchingIdentifiers();
                }

                return;
            }
            else if (field.Name == "DISTANCEUNIT")
            {
                // A distance unit change reformats lengths. The threshold information and summary
                // are rebuilt, and the LinkLength column is recomputed through
                // BuildMeasurementWinOlmField; its GetTotalLength applies the report's distance
                // unit to the shared formatter first.
                MeasurementThresholds.Clear();
                if (OlmProperties.CreateInstance().UseThresholdsFromFile)
                {
                    OriginalThreshodsFromFile = olmBidirectionalMeasurement.Thresholds.Clone() as Ralsanex.Olm.Thresholds;
                    OriginalAbThreshodsFromFile = olmBidirectionalMeasurement.MeasurementAB.Thresholds.Clone() as Ralsanex.Olm.Thresholds;
                    OriginalBaThreshodsFromFile = olmBidirectionalMeasurement.MeasurementBA.Thresholds.Clone() as Ralsanex.Olm.Thresholds;
                }

                MeasurementThresholds = new MeasurementThresholdInformation().BuildThresholdInformation(olmBidirectionalMeasurement, MeasurementWindowInfo.MeasurementId.DisplayValue + TestFile.FileName, MeasurementType, OtdrOlmBaseMeasurement.GetFiberTypes(this, isBidir: true));
                summaryInformation.GetSummaryGroups().Clear();
                summaryInformation = new MeasurementSummaryInformation(this, olmBidirectionalMeasurement, false, IsIcertMeasurement);
                summaryGroups = new Groups(Ralsanex.FastReporter.iOLM.Properties.Resources.Summary, summaryInformation.GetSummaryGroups());
                MeasurementData[Ralsanex.FastReporter.iOLM.Properties.Resources.Summary] = summaryGroups;
                // A whole column collection is built here only to take its LinkLength value; the
                // window's other columns are left as they were.
                MeasurementWindowInfo.PlugSpecificFields["LinkLength"].Value = BuildMeasurementWinOlmField(olmBidirectionalMeasurement)["LinkLength"].Value;
                return;
            }
            else if (IsConfigurationChange(field))
            {
                // Configuration fields carry an OlmData in Value. OnlyThresholdsFromConfig
                // replaces thresholds only. ConfigData applies the whole configuration, and its
                // caption also triggers the status refresh at the end.
                if (field.Caption == "OnlyThresholdsFromConfig")
                {
                    ApplyThresholdsFromConfiguration((OlmData)field.Value, olmBidirectionalMeasurement);
                }
                else
                {
                    ApplyConfiguration((OlmData)field.Value, olmBidirectionalMeasurement);
                }
            }
            else
            {
                switch (field.Name)
                {
                    // Time display settings rebuild only the Test time field and the date columns
                    // of the measurement row and the file row.
                    case "SHOWTIMEDIFFERENCE":
                    case "TIMEFORMAT":
                        MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification].Fields["Test time"] = OtdrOlmMeasurementIdentificationInformation.BuildTestTimeField(olmBidirectionalMeasurement, TestFile.FileName, MeasurementType == Ralsanex.FastReporter.iOLM.Properties.Resources.MeasurementTypeIOLM_Config, BaseServiceRepository.ReportSettings);
                        UpdateMeasurementWindowInfo(olmBidirectionalMeasurement);
                        UpdateFileWindowInfo(olmBidirectionalMeasurement);
                        break;
                    // BA and overall thresholds are re-derived from AB before the status is
                    // recomputed, so the verdict reflects the edit. The threshold information,
                    // snapshots (in file mode), summary and certification view follow.
                    case "threshold":
                        CloneUnidirBidirThresholds(olmBidirectionalMeasurement);
                        SetStatus();
                        MeasurementThresholds.Clear();
                        MeasurementThresholds = new MeasurementThresholdInformation().BuildThresholdInformation(olmBidirectionalMeasurement, MeasurementWindowInfo.MeasurementId.DisplayValue + TestFile.FileName, MeasurementType, OtdrOlmBaseMeasurement.GetFiberTypes(this, isBidir: true));
                        if (OlmProperties.CreateInstance().UseThresholdsFromFile)
                        {
                            OriginalThreshodsFromFile = olmBidirectionalMeasurement.Thresholds.Clone() as Ralsanex.Olm.Thresholds;
                            OriginalAbThreshodsFromFile = olmBidirectionalMeasurement.MeasurementAB.Thresholds.Clone() as Ralsanex.Olm.Thresholds;
                            OriginalBaThreshodsFromFile = olmBidirectionalMeasurement.MeasurementBA.Thresholds.Clone() as Ralsanex.Olm.Thresholds;
                        }

                        if (TestFile.FileType == "iOLM" || TestFile.FileType == "iOLM BDR" || TestFile.FileType.Equals("JOB"))
                        {
                            summaryInformation = new MeasurementSummaryInformation(this, olmBidirectionalMeasurement, false, IsIcertMeasurement);
                        }
                        else
                        {
                            summaryInformation = new MeasurementSummaryInformation(this, olmBidirectionalMeasurement, false, IsIcertMeasurement);
                        }

                        summaryGroups = new Groups(Ralsanex.FastReporter.iOLM.Properties.Resources.Summary, summaryInformation.GetSummaryGroups());
                        FillMeasurementData();
                        if (MeasurementType != Ralsanex.FastReporter.iOLM.Properties.Resources.MeasurementTypeIOLM_Config)
                        {
                            OlmBaseFileProcessing.AddCertificationView(measureWinOlmFields, this, CertificationStandardFieldsApplied, certificationFilterString);
                            OlmBaseFileProcessing.AddOrRemoveCertificationFilterFromFileInfo(certificationFilterString, FilterInfo);
                        }

                        break;
                    // Analyze reruns the bidirectional analysis and refreshes the certification
                    // view; the shared refresh below then rebuilds the summary and columns through
                    // UpdateInfo.
                    case "Analyze":
                        AnalyzeChange(field);
                        if (MeasurementType != Ralsanex.FastReporter.iOLM.Properties.Resources.MeasurementTypeIOLM_Config)
                        {
                            OlmBaseFileProcessing.AddCertificationView(measureWinOlmFields, this, CertificationStandardFieldsApplied, certificationFilterString);
                            OlmBaseFileProcessing.AddOrRemoveCertificationFilterFromFileInfo(certificationFilterString, FilterInfo);
                        }

                        break;
                    // SetThresholdsData(true) restores the file snapshots in file mode, or
                    // rebuilds from application settings otherwise. BuildMeasurementData then
                    // calls SetThresholdsData() without the flag. That call returns at once in
                    // file mode and runs the application build again otherwise.
                    case "ApplicationThreshold":
                        ApplyDynamicThresholds();
                        SetThresholdsData(replaceFileThresholds: true);
                        BuildMeasurementData();
                        break;
                    case "IOR1550":
                        // IOR and backscatter edits apply to the 1550 nm parameters of both
                        // directions and refresh the summary and columns with reanalysis.
                        UpdateTestSettingsIor(field);
                        UpdateAbAndBaMeasurmentsAfterIorOrRbsChange(field);
                        break;
                    case "Backscatter1550":
                        UpdateTestSettingsBackscatter(field);
                        UpdateAbAndBaMeasurmentsAfterIorOrRbsChange(field);
                        break;
                    case "MacrobendDetectionThreshold":
                        // The macrobend update needs raw trace data, which is loaded only for its
                        // duration; UpdateInfo then refreshes the summary and columns.
                        UpdatemacrobendDetectionThreshold(field);
                        UpdateInfo();
                        break;
                    case "SpanChange":
                        UpdateInfo();
                        break;
                    case "FiberType":
                        UpdateValuesForFiberType(field);
                        break;
                    case "NumberOfConnections":
                        // The count is stored on both directions and reanalysed inside the
                        // handler; only then is the threshold information rebuilt against the new
                        // values.
                        UpdateValuesForNumberOfConnections(field);
                        MeasurementThresholds = new MeasurementThresholdInformation().BuildThresholdInformation(olmBidirectionalMeasurement, MeasurementWindowInfo.MeasurementId.DisplayValue + TestFile.FileName, MeasurementType, OtdrOlmBaseMeasurement.GetFiberTypes(this, isBidir: true));
                        break;
                    case "NumberOfSplice":
                        UpdateValuesForNumberOfSplices(field);
                        MeasurementThresholds = new MeasurementThresholdInformation().BuildThresholdInformation(olmBidirectionalMeasurement, MeasurementWindowInfo.MeasurementId.DisplayValue + TestFile.FileName, MeasurementType, OtdrOlmBaseMeasurement.GetFiberTypes(this, isBidir: true));
                        break;
                    case "NumberOfCustom":
                        // Unlike the other count edits, this handler rebuilds threshold
                        // information, summary and columns itself.
                        UpdateNumberOfCustoms(field, olmBidirectionalMeasurement);
                        break;
                }
            }

            // Names that affect the verdict. Status, LaunchFiberLength, ReceiveFiberLength and
            // Delete have no case in the switch above, so for them only this refresh runs.
            List<string> source = new List<string>
            {
                "Status",
                "LaunchFiberLength",
                "ReceiveFiberLength",
                "Analyze",
                "threshold",
                "NewElement",
                "SpanChange",
                "Delete",
                "ApplicationThreshold",
                "FiberType",
                "NumberOfConnections",
                "NumberOfSplice",
                "NumberOfCustom"
            };
            // The status is recomputed and the file status reset and re-aggregated. UpdateInfo
            // runs for every listed name except NumberOfCustom, whose handler already rebuilt the
            // summary and columns. Finally, certification information of all opened measurements
            // and this window row are updated.
            if (field.Caption == "ConfigData" || source.Contains(field.Name))
            {
                SetStatus();
                MeasurementWindowInfo.Status.Value = OtdrOlmStatusCalculation.GetStatus(Status);
                TestFile.Status = Verdict.Undetermined;
                if (TestFile is ITestFileStatus)
                {
                    (TestFile as ITestFileStatus).SetFileStatus();
                }

                TestFile.FileWindowInfo.Status.Value = OtdrOlmStatusCalculation.GetStatus(TestFile.Status);
                if (field.Name == "Analyze")
                {
                    UpdateInfo();
                }
                else if (field.Name != "NumberOfCustom")
                {
                    UpdateInfo();
                }

                OlmBaseFileProcessing.UpdateCertificationInformation(BaseServiceRepository.MeasurementSelectionService.OpenedMeasurements, true);
                BaseServiceRepository.MeasurementSelectionService.UpdateMeasurementWindowInfo(new List<IMeasurement> { this }, null);
            }
        }

        /// <summary>
        /// SHOWTIMEDIFFERENCE, TIMEFORMAT and threshold go to the switch even when their caption is
        /// a configuration caption; otherwise only the two configuration captions count.
        /// </summary>
        private static bool IsConfigurationChange(Field field)
        {
            if (field.Name == "SHOWTIMEDIFFERENCE" || field.Name == "TIMEFORMAT" || field.Name == "threshold")
            {
                return false;
            }

            return field.Caption == "OnlyThresholdsFromConfig" || field.Caption == "ConfigData";
        }

        /// <summary>
        /// Applies each configuration measurement's thresholds to the overall thresholds. The
        /// certified thresholds looked up by name are preferred when the configuration names one.
        /// Each pass overwrites names, the enabled flag, the length limits and the OTDR collection.
        /// With several configuration measurements, the last one's values remain, and the overall
        /// name ends as the last one's.
        /// </summary>
        private void ApplyThresholdsFromConfiguration(OlmData configuration, OlmBidirectionalMeasurement bdrMeasure)
        {
            foreach (OlmMeasurement configOlmMeasure in configuration.OlmMeasures)
            {
                Ralsanex.Olm.Thresholds configThresholds = string.IsNullOrEmpty(configOlmMeasure.Thresholds.Name) ? configOlmMeasure.Thresholds : ThresholdsValidator.GetSelectedCertifiedThresholds(configOlmMeasure.Thresholds.Name);
                UpdateMeasurementThresholdFromConfig(bdrMeasure.Thresholds, configThresholds, bdrMeasure);
                bdrMeasure.Thresholds.Name = configOlmMeasure.Thresholds.Name;
            }
        }

        /// <summary>
        /// Applies a full configuration taken from its first measurement only, so OlmMeasures must
        /// hold at least one entry. Custom element thresholds are captured before
        /// MeasurementThresholds is cleared and written back after the rebuild. Thresholds are
        /// written to AB only; BA and overall follow through CloneUnidirBidirThresholds, both
        /// inside BuildMeasurementData and again at the end. For job files, raw data is loaded
        /// before the work and removed after it.
        /// </summary>
        private void ApplyConfiguration(OlmData configuration, OlmBidirectionalMeasurement bdrMeasure)
        {
            if (TestFile.FileType.Equals("JOB"))
            {
                PartialLoad.LoadRawData(JobFileDetails);
            }

            Dictionary<CustomElement, ThresholdItemCollection> customElementThresholds = OlmBaseFileProcessing.GetCustomELementAndItsThresholdItems(this);
            MeasurementThresholds.Clear();
            OlmMeasurement configOlmMeasure = configuration.OlmMeasures[0];
            Ralsanex.Olm.Thresholds configThresholds = configOlmMeasure.Thresholds;
            // Custom element counts are reset before the configuration's elements replace the
            // current ones.
            UpdateCustomElements();
            CustomElementsFromConfiguration(bdrMeasure, configOlmMeasure);
            // The OTDR part must go first: the bidirectional step below only replaces names, the
            // enabled flag and the Bidir collection.
            UpdateMeasurementThresholdFromConfig(bdrMeasure.MeasurementAB.Thresholds, configThresholds, bdrMeasure);
            UpdateBidirMeasurementThresholdFromConfig(bdrMeasure.MeasurementAB.Thresholds, configThresholds, bdrMeasure);
            OlmBaseFileProcessing.UpdateValuesInMeasurement(bdrMeasure, configOlmMeasure.Thresholds.ApplyBidirSpecificThreshold, configOlmMeasure.Thresholds.ApplyUnidirThreshold, configOlmMeasure.Thresholds.IgnoreUnidirElements);
            bdrMeasure.Thresholds.Otdr.ApplyAllNamedConnectorLoss(bdrMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
            bdrMeasure.Thresholds.Otdr.ApplyAllNamedReflectance(bdrMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
            bdrMeasure.Thresholds.Otdr.ApplyAllNamedSpliceLoss(bdrMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
            bdrMeasure.Thresholds.Otdr.ApplyAllNamedCouplerLoss(bdrMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
            bdrMeasure.Thresholds.Otdr.ApplyAllNamedCouplerReflectance(bdrMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
            bdrMeasure.Thresholds.Bidir.ApplyAllNamedConnectorLoss(bdrMeasure.Thresholds.Bidir.ApplyThresholdsOnElementsStatus);
            bdrMeasure.Thresholds.Bidir.ApplyAllNamedSpliceLoss(bdrMeasure.Thresholds.Bidir.ApplyThresholdsOnElementsStatus);
            // Custom IDs are copied only for non-job files (a case-insensitive type test), and
            // only when at least one configuration ID has a name. An all-unnamed list leaves the
            // measurement's own IDs in place.
            if (!TestFile.FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase) && configOlmMeasure.CustomIDList.Any(customId => !string.IsNullOrEmpty(customId.Name)))
            {
                bdrMeasure.CustomIDList = (CustomIDCollection)configOlmMeasure.CustomIDList.Clone();
                bdrMeasure.CustomIDConfigurationList = (CustomIDConfigurationCollection)configOlmMeasure.CustomIDConfigurationList.Clone();
            }

            // Macrobend reanalysis is skipped when either direction is a loopback extract.
            if (!bdrMeasure.MeasurementAB.LoopbackExtract && !bdrMeasure.MeasurementBA.LoopbackExtract)
            {
                UpdateMacrobendValueFromConiguration(bdrMeasure, configOlmMeasure);
            }

            OlmBaseFileProcessing.SetAnalysisVersion(bdrMeasure);
            MeasurementReaderObject = bdrMeasure;
            // Saved custom element thresholds are written back only if any were captured.
            if (customElementThresholds.Count > 0)
            {
                OlmBaseFileProcessing.UpdateCustomElementThresholds(customElementThresholds, this);
            }

            if (OlmProperties.CreateInstance().UseThresholdsFromFile)
            {
                OriginalThreshodsFromFile = bdrMeasure.Thresholds.Clone() as Ralsanex.Olm.Thresholds;
                OriginalAbThreshodsFromFile = bdrMeasure.MeasurementAB.Thresholds.Clone() as Ralsanex.Olm.Thresholds;
                OriginalBaThreshodsFromFile = bdrMeasure.MeasurementBA.Thresholds.Clone() as Ralsanex.Olm.Thresholds;
            }

            // The full rebuild reapplies thresholds, status, groups and window from the configured
            // measurement before the matching identifiers are refreshed from the new Identifiers
            // group.
            BuildMeasurementData();
            UpdateMatchingIdentifiers();
            if (TestFile.FileType.Equals("JOB"))
            {
                PartialLoad.RemoveRawData(JobFileDetails);
            }

            CloneUnidirBidirThresholds(bdrMeasure);
        }

        /// <summary>
        /// Assigns the configuration's custom element collection to the overall measurement and to
        /// both directions, then runs PerformDataSync on each of the three.
        /// </summary>
        private void CustomElementsFromConfiguration(OlmBidirectionalMeasurement bdrMeasure, OlmMeasurement configOlmMeasure)
        {
            bdrMeasure.CustomElements = configOlmMeasure.CustomElements;
            bdrMeasure.MeasurementAB.CustomElements = configOlmMeasure.CustomElements;
            bdrMeasure.MeasurementBA.CustomElements = configOlmMeasure.CustomElements;
            bdrMeasure.PerformDataSync();
            bdrMeasure.MeasurementAB.PerformDataSync();
            bdrMeasure.MeasurementBA.PerformDataSync();
        }

        /// <summary>
        /// Makes AB the source for the other sets. BA receives clones of AB's bidirectional and
        /// OTDR collections. The overall OTDR collection becomes a clone of AB's bidirectional set
        /// when that has entries, else of AB's OTDR set. Any edit made directly to BA or to the
        /// overall OTDR thresholds is overwritten on the next call.
        /// </summary>
        private void CloneUnidirBidirThresholds(OlmBidirectionalMeasurement bdrMeasure)
        {
            bdrMeasure.MeasurementBA.Thresholds.Bidir = bdrMeasure.MeasurementAB.Thresholds.Bidir.Clone() as BasicThresholdCollection;
            bdrMeasure.MeasurementBA.Thresholds.Otdr = bdrMeasure.MeasurementAB.Thresholds.Otdr.Clone() as BasicThresholdCollection;
            if (bdrMeasure.MeasurementAB.Thresholds.Bidir.Count > 0)
            {
                bdrMeasure.Thresholds.Otdr = bdrMeasure.MeasurementAB.Thresholds.Bidir.Clone() as BasicThresholdCollection;
            }
            else
            {
                bdrMeasure.Thresholds.Otdr = bdrMeasure.MeasurementAB.Thresholds.Otdr.Clone() as BasicThresholdCollection;
            }
        }

        /// <summary>
        /// Copies names, the enabled flag and a clone of the bidirectional collection from the
        /// configuration. The OTDR collection is handled by UpdateMeasurementThresholdFromConfig,
        /// which ApplyConfiguration calls first.
        /// </summary>
        private void UpdateBidirMeasurementThresholdFromConfig(Ralsanex.Olm.Thresholds measurementThresholds, Ralsanex.Olm.Thresholds configThresholds, OlmBidirectionalMeasurement olmbdr)
        {
            measurementThresholds.Names = configThresholds.Names;
            measurementThresholds.Enabled = configThresholds.Enabled;
            measurementThresholds.Bidir = configThresholds.Bidir.Clone() as BasicThresholdCollection;
        }

        /// <summary>
        /// Both directions take the configuration's macrobend threshold and are reanalysed one
        /// after the other; the bidirectional analysis runs last, after both.
        /// </summary>
        private static void UpdateMacrobendValueFromConiguration(OlmBidirectionalMeasurement bdrMeasure, OlmMeasurement configOlmMeasure)
        {
            bdrMeasure.MeasurementAB.MacrobendDetectionThreshold = configOlmMeasure.MacrobendDetectionThreshold;
            bdrMeasure.MeasurementBA.MacrobendDetectionThreshold = configOlmMeasure.MacrobendDetectionThreshold;
            LinkAnalysis linkAnalysis = new LinkAnalysis(bdrMeasure.MeasurementAB);
            LinkAnalysis linkAnalysis2 = new LinkAnalysis(bdrMeasure.MeasurementBA);
            linkAnalysis.Analyse();
            linkAnalysis2.Analyse();
            new BidirectionalLinkAnalysis(bdrMeasure).Analyse();
        }

        /// <summary>
        /// For job files, raw data comes from the job details, and nothing is reanalysed when there
        /// are none. Other files must implement IPartialLoad. Raw data is released in a finally
        /// block even when the analysis throws. Only the non-job path calls UpdateInfo with
        /// reanalysis here; the caller refreshes again without it.
        /// </summary>
        private void UpdatemacrobendDetectionThreshold(Field field)
        {
            OlmBidirectionalMeasurement olmbdRmeasure = (OlmBidirectionalMeasurement)MeasurementReaderObject;
            if (TestFile.FileType.Equals("JOB"))
            {
                if (JobFileDetails != null)
                {
                    try
                    {
                        PartialLoad.LoadRawData(JobFileDetails);
                        UpdateMacrobendValuesForBdr(field, olmbdRmeasure);
                    }
                    finally
                    {
                        PartialLoad.RemoveRawData(JobFileDetails);
                    }
                }
            }
            else
            {
                IPartialLoad partialLoad = TestFile as IPartialLoad;
                try
                {
                    partialLoad.LoadRawData(true);
                    UpdateMacrobendValuesForBdr(field, olmbdRmeasure);
                    UpdateInfo(analyse: true);
                }
                finally
                {
                    partialLoad?.RemoveRawData();
                }
            }
        }

        private static void UpdateMacrobendValuesForBdr(Field field, OlmBidirectionalMeasurement olmbdRmeasure)
        {
            OlmMeasurement measureAB = olmbdRmeasure.MeasurementAB;
            OlmMeasurement measureBA = olmbdRmeasure.MeasurementBA;
            measureAB.MacrobendDetectionThreshold = Convert.ToDouble(field.DisplayValue);
            measureBA.MacrobendDetectionThreshold = Convert.ToDouble(field.DisplayValue);
            new LinkAnalysis(measureAB).Analyse();
            new LinkAnalysis(measureBA).Analyse();
            new BidirectionalLinkAnalysis(olmbdRmeasure).Analyse();
            OlmBaseFileProcessing.SetAnalysisVersion(olmbdRmeasure);
        }

        /// <summary>
        /// Only the custom element whose name equals the field caption keeps a count, and every
        /// other element is reset to 0. The count is parsed with int.Parse, which throws on
        /// non-numeric text. Example: caption "Patch" with value "3", over elements Patch and
        /// Adapter, gives Patch 3 and Adapter 0. The threshold info, summary, length, loss/ORL and
        /// optional columns are then rebuilt here.
        /// </summary>
        private void UpdateNumberOfCustoms(Field field, OlmBidirectionalMeasurement bdrMeasure)
        {
            foreach (CustomElement item in bdrMeasure.CustomElements)
            {
                if (field.Caption == item.Name)
                {
                    item.NumberUsedForMaximumLinkLoss = int.Parse(field.DisplayValue);
                }
                else
                {
                    item.NumberUsedForMaximumLinkLoss = 0;
                }
            }

            // For configuration-type measurements, a bidirectional fiber type on AB is treated as
            // single mode; otherwise the fiber types come from the shared helper.
            FiberTypes fiberTypes = FiberTypes.None;
            if (MeasurementType == Ralsanex.FastReporter.iOLM.Properties.Resources.MeasurementTypeIOLM_Config && bdrMeasure.MeasurementAB.FiberTypes == FiberTypes.BiDirectional)
            {
                fiberTypes = FiberTypes.SingleMode;
            }
            else
            {
                fiberTypes = OtdrOlmBaseMeasurement.GetFiberTypes(this, isBidir: true);
            }

            MeasurementThresholds = new MeasurementThresholdInformation().BuildThresholdInformation(bdrMeasure, MeasurementWindowInfo.MeasurementId.DisplayValue + TestFile.FileName, MeasurementType, fiberTypes);
            TestFile.IsModified = true;
            // The summary is rebuilt with the edited element's caption only for iOLM and iOLM BDR
            // files; other file types rebuild the groups from the previous summary object.
            switch (TestFile.FileType)
            {
                case "iOLM":
                case "iOLM BDR":
                    summaryInformation = new MeasurementSummaryInformation(this, bdrMeasure, false, IsIcertMeasurement, field.Caption);
                    break;
            }

            summaryGroups = new Groups(Ralsanex.FastReporter.iOLM.Properties.Resources.Summary, summaryInformation.GetSummaryGroups());
            MeasurementData[Ralsanex.FastReporter.iOLM.Properties.Resources.Summary] = summaryGroups;
            Field totalLength = GetTotalLength();
            MeasurementWindowInfo.PlugSpecificFields["LinkLength"].Value = totalLength.DisplayValue;
            MeasurementWindowInfo.PlugSpecificFields["LinkLength"].SetVerdict(totalLength.Verdict);
            UpdateLossAndOrl(MeasurementWindowInfo.PlugSpecificFields);
            // Optional columns are updated once per applied threshold name, or once with an empty
            // name when none is set.
            if (bdrMeasure.Thresholds.Names.Length != 0)
            {
                string[] names = bdrMeasure.Thresholds.Names;
                foreach (string threshold in names)
                {
                    OlmBaseFileProcessing.UpdateMeasurementWindowOptionalColumnsValue(this, threshold, bdrMeasure.LinkElements);
                }
            }
            else
            {
                OlmBaseFileProcessing.UpdateMeasurementWindowOptionalColumnsValue(this, string.Empty, bdrMeasure.LinkElements);
            }
        }

        private void UpdateAbAndBaMeasurmentsAfterIorOrRbsChange(Field field)
        {
        }

        /// <summary>
        /// When the AB measurement needs a configuration update, every custom element count is
        /// reset to 0; otherwise the counts are kept.
        /// </summary>
        private void UpdateCustomElements()
        {
            OlmBidirectionalMeasurement olmBidirectionalMeasurement = MeasurementReaderObject as OlmBidirectionalMeasurement;
            if (!TestConfigurationConverter.UpdateRequired(olmBidirectionalMeasurement.MeasurementAB))
            {
                return;
            }

            foreach (CustomElement customElement in olmBidirectionalMeasurement.CustomElements)
            {
                customElement.NumberUsedForMaximumLinkLoss = 0;
            }
        }

        /// <summary>
        /// Renames only the first existing custom ID configuration at the same level. If none
        /// matches and the name is non-empty, it adds a new configuration with the name, level and
        /// increment settings.
        /// </summary>
        private void GetCustomIdentifier(Ralsanex.Kernos.Optical.CustomIDConfiguration customIdConfiguration)
        {
            bool flag = false;
            OlmBidirectionalMeasurement olmBidirectionalMeasurement = MeasurementReaderObject as OlmBidirectionalMeasurement;
            foreach (Ralsanex.Kernos.Optical.CustomIDConfiguration item in from customId in olmBidirectionalMeasurement.CustomIDConfigurationList
                                                                          where customId.Level == customIdConfiguration.Level
                                                                          select customId)
            {
                item.Name = customIdConfiguration.Name;
                flag = true;
                break;
            }

            if (!flag && customIdConfiguration.Name != string.Empty)
            {
                Ralsanex.Kernos.Optical.CustomIDConfiguration addedConfiguration = new Ralsanex.Kernos.Optical.CustomIDConfiguration
                {
                    Name = customIdConfiguration.Name,
                    Level = customIdConfiguration.Level,
                    IncrementStart = customIdConfiguration.IncrementStart,
                    IncrementStep = customIdConfiguration.IncrementStep,
                    IncrementStop = customIdConfiguration.IncrementStop,
                    AutoIncrement = customIdConfiguration.AutoIncrement
                };
                olmBidirectionalMeasurement.CustomIDConfigurationList.Add(addedConfiguration);
            }
        }

        /// <summary>
        /// Copies flags and length limits from a configuration into the given thresholds, replacing
        /// the OTDR collection with a clone of the configuration's. When the AB measurement needs a
        /// configuration update, the application-threshold helper fills them. Otherwise matching
        /// per-wavelength entries are copied from the configuration.
        /// </summary>
        private void UpdateMeasurementThresholdFromConfig(Ralsanex.Olm.Thresholds measurementThresholds, Ralsanex.Olm.Thresholds configThresholds, OlmBidirectionalMeasurement olmbdr)
        {
            measurementThresholds.Names = configThresholds.Names;
            measurementThresholds.Enabled = configThresholds.Enabled;
            measurementThresholds.Otdr.DynamicBudgetLossStatus = configThresholds.Otdr.DynamicBudgetLossStatus;
            measurementThresholds.Otdr.FixedLinkLossStatus = configThresholds.Otdr.FixedLinkLossStatus;
            measurementThresholds.Otdr.ApplyThresholdsOnElementsStatus = configThresholds.Otdr.ApplyThresholdsOnElementsStatus;
            measurementThresholds.Otdr = configThresholds.Otdr.Clone() as BasicThresholdCollection;
            measurementThresholds.MaximumLinkLength = configThresholds.MaximumLinkLength.Clone() as ThresholdValue;
            measurementThresholds.MinimumLinkLength = configThresholds.MinimumLinkLength.Clone() as ThresholdValue;
            if (TestConfigurationConverter.UpdateRequired(olmbdr.MeasurementAB))
            {
                FiberTypes fiberForNone = OtdrOlmBaseMeasurement.GetFiberTypeForNone(olmbdr.MeasurementAB, false);
                AppThresholdHelperClass.CreateInstance().AssignAppThresholdToConfig1(measurementThresholds, configThresholds, fiberForNone, olmbdr.MeasurementAB.WavelengthsUsed);
            }
            else if (configThresholds != null && configThresholds.Otdr != null && configThresholds.Otdr.Count > 0 && measurementThresholds != null)
            {
                BasicThresholdCollection otdr = measurementThresholds.Otdr;
                if (otdr != null && otdr.Count > 0)
                {
                    for (int i = 0; i < measurementThresholds.Otdr.Count; i++)
                    {
                        for (int j = 0; j < configThresholds.Otdr.Count; j++)
                        {
                            // Entries match when their wavelengths format to the same text and
                            // their fiber types and fiber codes agree. Wavelengths that differ
                            // below display precision therefore still match. A matching entry is
                            // replaced by a clone of the configuration entry.
                            if (OtdrFormatter.CurrentFormatter.FormatWavelength(measurementThresholds.Otdr[i].Wavelength) == OtdrFormatter.CurrentFormatter.FormatWavelength(configThresholds.Otdr[j].Wavelength) && measurementThresholds.Otdr[i].FiberTypes == configThresholds.Otdr[j].FiberTypes && measurementThresholds.Otdr[i].FiberCode == configThresholds.Otdr[j].FiberCode)
                            {
                                measurementThresholds.Otdr[i] = configThresholds.Otdr[j].Clone() as BasicThreshold;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the three splitter stage fields by position (0 to 2) from the summary's "Link
        /// Defintion" group and builds a splitter element for each stage that is set. A later stage
        /// is read only when every earlier stage is not None. The wrapped measurement is returned
        /// for the summary rebuild in every case.
        /// </summary>
        private OlmBidirectionalMeasurement UpdateSplitterStageRatio(Field field)
        {
            OlmBidirectionalMeasurement olmBidirectionalMeasurement = (OlmBidirectionalMeasurement)MeasurementReaderObject;
            LinkElementCollection linkElementCollection = new LinkElementCollection();
            Field firstStageField = MeasurementData[Ralsanex.FastReporter.iOLM.Properties.Resources.Summary].GroupsList["Link Defintion"].Fields[0];
            Field secondStageField = MeasurementData[Ralsanex.FastReporter.iOLM.Properties.Resources.Summary].GroupsList["Link Defintion"].Fields[1];
            Field thirdStageField = MeasurementData[Ralsanex.FastReporter.iOLM.Properties.Resources.Summary].GroupsList["Link Defintion"].Fields[2];
            if (firstStageField.DisplayValue != Ralsanex.FastReporter.iOLM.Properties.Resources.None)
            {
                LinkElement firstSplitter = new LinkElement();
                firstSplitter.Type = LinkElementType.Splitter;
                firstSplitter.SplitterRatio = GetRatio(firstStageField);
                LinkElement firstStage = firstSplitter;
                if (secondStageField.DisplayValue != Ralsanex.FastReporter.iOLM.Properties.Resources.None)
                {
                    LinkElement secondSplitter = new LinkElement();
                    secondSplitter.Type = LinkElementType.Splitter;
                    secondSplitter.SplitterRatio = GetRatio(secondStageField);
                    LinkElement secondStage = secondSplitter;
                    if (thirdStageField.DisplayValue != Ralsanex.FastReporter.iOLM.Properties.Resources.None)
                    {
                        LinkElement thirdSplitter = new LinkElement();
                        thirdSplitter.Type = LinkElementType.Splitter;
                        thirdSplitter.SplitterRatio = GetRatio(thirdStageField);
                        LinkElement thirdStage = thirdSplitter;
                        linkElementCollection.Add(thirdStage);
                        linkElementCollection.Add(secondStage);
                        linkElementCollection.Add(firstStage);
                        return olmBidirectionalMeasurement;
                    }

                    linkElementCollection.Add(secondStage);
                    linkElementCollection.Add(firstStage);
                    return olmBidirectionalMeasurement;
                }

                linkElementCollection.Add(firstStage);
            }

            return olmBidirectionalMeasurement;
        }

        /// <summary>
        /// Turns a ratio text into its split count by removing "1:" and parsing the rest, e.g.
        /// "1:32" gives 32. The entry at index 7 of SplitterRatiosWithUnknownAndNone, and any text
        /// that does not parse, give 0.
        /// </summary>
        private int GetRatio(Field field)
        {
            int result = 0;
            if (field.DisplayValue != OlmConstants.SplitterRatiosWithUnknownAndNone[7])
            {
                int.TryParse(field.DisplayValue.Replace("1:", string.Empty).Trim(), out result);
            }

            return result;
        }

        /// <summary>
        /// Merges a verdict into the file status with the same rule as SetMeasurementStatus: Fail
        /// overrides, Pass is replaced by any verdict but Undetermined, and Undetermined takes any
        /// verdict.
        /// </summary>
        private void SetFileStatus(Verdict currentState)
        {
            if (currentState == Verdict.Fail)
            {
                TestFile.Status = currentState;
            }
            else if (TestFile.Status == Verdict.Pass && currentState != Verdict.Undetermined)
            {
                TestFile.Status = currentState;
            }
            else if (TestFile.Status == Verdict.Undetermined)
            {
                TestFile.Status = currentState;
            }
        }

        /// <summary>
        /// Strips "Identifiers" from the field name to get the identifier key, e.g. a name
        /// "CableIdentifiers" gives "Cable". CustomIdentifiers then writes the field's value into
        /// the wrapped measurement.
        /// </summary>
        private void UpdateCustomIdenfiers(Field field)
        {
            string value = field.Name;
            value = value.Replace("Identifiers", string.Empty);
            OlmBidirectionalMeasurement bdMeasure = (OlmBidirectionalMeasurement)MeasurementReaderObject;
            value = CustomIdentifiers.UpdateIdentifier(field, value, bdMeasure);
        }

        /// <summary>
        /// The first call, on empty data, adds Summary and then Identification. Later calls replace
        /// both groups by key.
        /// </summary>
        private void FillMeasurementData()
        {
            if (MeasurementData.Count > 0)
            {
                MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification] = identificationGroups;
                MeasurementData[Ralsanex.FastReporter.iOLM.Properties.Resources.Summary] = summaryGroups;
                return;
            }

            MeasurementData.Add(summaryGroups);
            MeasurementData.Add(identificationGroups);
        }

        /// <summary>
        /// The file row shows the file's last write time in the report's time format; its direction
        /// column is set to None.
        /// </summary>
        private void UpdateFileWindowInfo(OlmBidirectionalMeasurement olmMeasure)
        {
            string value = Utilities.GetTime(new FileInfo(TestFile.FileName).LastWriteTime, BaseServiceRepository.ReportSettings.ShowTimeDifference, BaseServiceRepository.ReportSettings.TimeFormat);
            TestFile.FileWindowInfo.DateModified.Value = value;
            TestFile.FileWindowInfo.Direction.Value = MeasurementDirection.None;
        }

        /// <summary>
        /// Configuration measurements show the file creation time; others show the acquisition time
        /// of the measurement.
        /// </summary>
        private void UpdateMeasurementWindowInfo(OlmBidirectionalMeasurement olmMeasure)
        {
            DateTime dateTime = DateTime.Now;
            if (MeasurementType == Ralsanex.FastReporter.iOLM.Properties.Resources.MeasurementTypeIOLM_Config)
            {
                FileInfo fileInfo = new FileInfo(TestFile.FileName);
                dateTime = fileInfo.CreationTime;
            }
            else
            {
                dateTime = olmMeasure.DateTime;
            }

            MeasurementWindowInfo.TestDateTime.Value = Utilities.GetTime(dateTime, BaseServiceRepository.ReportSettings.ShowTimeDifference, BaseServiceRepository.ReportSettings.TimeFormat);
        }

        /// <summary>
        /// Reanalysis needs raw traces. Job files load them through the job details (nothing
        /// happens without details), and OLM files through IPartialLoad. Any other file type is not
        /// reanalysed. Raw data is released in finally either way. The analysis version is stamped
        /// only after the analysis returns normally.
        /// </summary>
        private void AnalyzeChange(Field field)
        {
            OlmBidirectionalMeasurement olmBidirectionalMeasurement = MeasurementReaderObject as OlmBidirectionalMeasurement;
            if (TestFile is BaseJobFile)
            {
                if (JobFileDetails != null)
                {
                    try
                    {
                        PartialLoad.LoadRawData(JobFileDetails);
                        new BidirectionalLinkAnalysis(olmBidirectionalMeasurement).Analyse();
                    }
                    finally
                    {
                        PartialLoad.RemoveRawData(JobFileDetails);
                    }

                    OlmBaseFileProcessing.SetAnalysisVersion(olmBidirectionalMeasurement);
                }
            }
            else if (TestFile is OlmFile)
            {
                IPartialLoad partialLoad = TestFile as OlmFile;
                try
                {
                    partialLoad.LoadRawData(true);
                    new BidirectionalLinkAnalysis(olmBidirectionalMeasurement).Analyse();
                }
                finally
                {
                    partialLoad.RemoveRawData();
                }

                OlmBaseFileProcessing.SetAnalysisVersion(olmBidirectionalMeasurement);
            }
        }

        /// <summary>
        /// Builds a single-fiber parameter set at 1.55E-06 m (1550 nm) that carries the new
        /// refractive index, and applies it to both directions. UpdateInfo then reruns the
        /// bidirectional analysis and refreshes the summary and columns.
        /// </summary>
        private void UpdateTestSettingsIor(Field field)
        {
            OlmBidirectionalMeasurement olmBidirectionalMeasurement = MeasurementReaderObject as OlmBidirectionalMeasurement;
            OtdrParameters otdrParameters = new OtdrParameters
            {
                Wavelength = 1.55E-06
            };
            otdrParameters.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics());
            otdrParameters.PhysicalFiberCharacteristics[0].Ior = Convert.ToDouble(field.Value);
            new LinkAnalysis(olmBidirectionalMeasurement.MeasurementAB).ChangeIor(otdrParameters);
            new LinkAnalysis(olmBidirectionalMeasurement.MeasurementBA).ChangeIor(otdrParameters);
            new BidirectionalLinkAnalysis(olmBidirectionalMeasurement);
            OlmBaseFileProcessing.SetAnalysisVersion(olmBidirectionalMeasurement);
            UpdateInfo(analyse: true);
        }

        /// <summary>
        /// Same sequence as UpdateTestSettingsIor, with the Rbs value in place of the refractive
        /// index.
        /// </summary>
        private void UpdateTestSettingsBackscatter(Field field)
        {
            OlmBidirectionalMeasurement olmBidirectionalMeasurement = MeasurementReaderObject as OlmBidirectionalMeasurement;
            OtdrParameters otdrParameters = new OtdrParameters
            {
                Wavelength = 1.55E-06
            };
            otdrParameters.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics());
            otdrParameters.PhysicalFiberCharacteristics[0].Rbs = Convert.ToDouble(field.Value);
            new LinkAnalysis(olmBidirectionalMeasurement.MeasurementAB).ChangeRbs(otdrParameters);
            new LinkAnalysis(olmBidirectionalMeasurement.MeasurementBA).ChangeRbs(otdrParameters);
            new BidirectionalLinkAnalysis(olmBidirectionalMeasurement);
            OlmBaseFileProcessing.SetAnalysisVersion(olmBidirectionalMeasurement);
            UpdateInfo(analyse: true);
        }

        /// <summary>
        /// Must follow BuildMeasurementData, because UpdateMatchingIdentifiers reads the
        /// Identifiers group and the window row created there.
        /// </summary>
        private void BuildInitialData(OlmBidirectionalMeasurement olmMeasure)
        {
            InitFilterString();
            UpdateMatchingIdentifiers();
        }

        /// <summary>
        /// Rebuilds MatchingInfo from the Identifiers group. Without a matching service,
        /// MatchingInfo becomes null, which the null-conditional Clear tolerates on the next call.
        /// </summary>
        public void UpdateMatchingIdentifiers()
        {
            MatchingInfo?.Clear();
            Group group = MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.Identifiers];
            FieldCollection measurementMatchingIdentifiers = BaseServiceRepository.MatchingService?.GetMeasurementMatchingIdentifiers(group.Fields, true);
            MatchingInfo = measurementMatchingIdentifiers;
            MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(this);
            // The file row's identifiers come from the file's first measurement, not necessarily
            // this one. They are written only when that row has plug-specific fields.
            if (TestFile.FileWindowInfo != null && TestFile.FileWindowInfo.PlugSpecificFields != null && TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
            {
                TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(TestFile.Measurements[0]);
            }
        }

        /// <summary>
        /// Runs once per instance. The lists are append-only, and FilterInfo.Add throws
        /// ArgumentException on a repeated key, so a second call would fail.
        /// </summary>
        private void InitFilterString()
        {
            InitOlmFilterString();
            InitLocationFilterString();
            InitInstrumentsFilterString();
            InitOperatorsFilterString();
            InitJobFilterString();
            CertificationStandardFieldsApplied = new List<Field>();
            certificationFilterString = OlmBaseFileProcessing.InitCertificationFilterString();
            BuildFilterString();
        }

        /// <summary>
        /// Assembles the measurement-window row. On the first build, the measurement ID is the
        /// file's measurement count at that moment; later rebuilds keep the existing ID.
        /// </summary>
        private void BuildMeasurementWindow(OlmBidirectionalMeasurement olmMeasure)
        {
            Field statusField = new Field("Status", Ralsanex.FastReporter.Common.Properties.Resources.Status, OtdrOlmStatusCalculation.GetStatus(Status));
            Field typeField = new Field("Type", Ralsanex.FastReporter.Common.Properties.Resources.Type, MeasurementType);
            Field directionField = new Field("Direction", Ralsanex.FastReporter.Common.Properties.Resources.Direction, Utilities.GetDirectionString(Direction));
            Field fileNameField = new Field("FullFileName", Ralsanex.FastReporter.iOLM.Properties.Resources.FullFileName, TestFile.FileName);
            Field measurementIdField = new Field("MeasurementID", "MeasurementID", (MeasurementWindowInfo != null) ? MeasurementWindowInfo.MeasurementId.Value : TestFile.Measurements.Count);
            DateTime now = DateTime.Now;
            if (MeasurementType == Ralsanex.FastReporter.iOLM.Properties.Resources.MeasurementTypeIOLM_Config)
            {
                FileInfo fileInfo = new FileInfo(TestFile.FileName);
                now = fileInfo.CreationTime;
            }
            else
            {
                now = olmMeasure.DateTime;
            }

            Field testDateTimeField = new Field("TestDateTime", Ralsanex.FastReporter.Common.Properties.Resources.TestDateTime, Utilities.GetTime(now, BaseServiceRepository.ReportSettings.ShowTimeDifference, BaseServiceRepository.ReportSettings.TimeFormat));
            FieldCollection fieldCollection = BuildMeasurementWindowMeasurementIdFields();
            measureWinOlmFields = BuildMeasurementWinOlmField(olmMeasure);
            // Certification columns and filters are added for every measurement type except the
            // configuration type.
            if (MeasurementType != Ralsanex.FastReporter.iOLM.Properties.Resources.MeasurementTypeIOLM_Config)
            {
                OlmBaseFileProcessing.AddCertificationView(measureWinOlmFields, this, CertificationStandardFieldsApplied, certificationFilterString);
                OlmBaseFileProcessing.AddOrRemoveCertificationFilterFromFileInfo(certificationFilterString, FilterInfo);
            }

            // The type column reads "iOLM BDR-CWDM" or "iOLM BDR-DWDM" only when both directions
            // share that trace type; mixed traces keep the plain measurement type.
            if (olmMeasure.MeasurementAB.OtdrTraceType == OtdrTraceType.Cwdm && olmMeasure.MeasurementBA.OtdrTraceType == OtdrTraceType.Cwdm)
            {
                typeField.Value = "iOLM BDR-CWDM";
            }
            else if (olmMeasure.MeasurementAB.OtdrTraceType == OtdrTraceType.Dwdm && olmMeasure.MeasurementBA.OtdrTraceType == OtdrTraceType.Dwdm)
            {
                typeField.Value = "iOLM BDR-DWDM";
            }

            MeasurementWindowInfo = new MeasurementWindowInfo(statusField, typeField, directionField, fileNameField, measureWinOlmFields, measurementIdField, testDateTimeField, fieldCollection);
            OlmBaseFileProcessing.BuildOtherColumnsForMeasurementWindow(this);
            // One optional-columns update per threshold name, or a single one with an empty name
            // when no name is set.
            if ((MeasurementReaderObject as OlmBidirectionalMeasurement).Thresholds.Names.Length != 0)
            {
                string[] names = (MeasurementReaderObject as OlmBidirectionalMeasurement).Thresholds.Names;
                foreach (string threshold in names)
                {
                    OlmBaseFileProcessing.UpdateMeasurementWindowOptionalColumnsValue(this, threshold, (MeasurementReaderObject as OlmBidirectionalMeasurement).LinkElements);
                }
            }
            else
            {
                OlmBaseFileProcessing.UpdateMeasurementWindowOptionalColumnsValue(this, string.Empty, (MeasurementReaderObject as OlmBidirectionalMeasurement).LinkElements);
            }
        }

        private void InitLocationFilterString()
        {
            locationFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Status);
            locationFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Identifiers);
            locationFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Type);
            locationFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Locations);
            locationFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.TestDateTime);
        }

        private void InitInstrumentsFilterString()
        {
            instrumentsFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Status);
            instrumentsFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Identifiers);
            instrumentsFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Type);
            instrumentsFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.A_B_MODEL);
            instrumentsFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.A_B_SERIAL_NUMBER);
            instrumentsFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.B_A_MODEL);
            instrumentsFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.B_A_SERIAL_NUMBER);
            instrumentsFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.TestDateTime);
        }

        private void InitOperatorsFilterString()
        {
            operatorsFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Status);
            operatorsFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Identifiers);
            operatorsFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Type);
            operatorsFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Operators);
            operatorsFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.TestDateTime);
        }

        private void InitJobFilterString()
        {
            jobFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Status);
            jobFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.JobID);
            jobFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Customer);
            jobFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Company);
            jobFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Type);
            jobFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.TestDateTime);
        }

        /// <summary>
        /// Fixed OLM captions; they are appended after any loss and ORL captions that the window
        /// build already added.
        /// </summary>
        private void InitOlmFilterString()
        {
            olmFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Status);
            olmFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Identifiers);
            olmFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Type);
            olmFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.DWDMChannelName);
            olmFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Direction);
            olmFilterString.Add(Ralsanex.FastReporter.iOLM.Properties.Resources.LinkLength);
            olmFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.TestDateTime);
            olmFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.FileName);
            olmFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.ConfigurationCertificationName);
            olmFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.ElementsCount);
            olmFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.MinSpliceLoss);
            olmFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.MaxSpliceLoss);
            olmFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.MinConnectorLoss);
            olmFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.MaxConnectorLoss);
            olmFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.MinConnectorReflectance);
            olmFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.MaxConnectorReflectance);
            olmFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.MinSplitterLoss);
            olmFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.MaxSplitterLoss);
            olmFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.MinSplitterReflectance);
            olmFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.MaxSplitterReflectance);
        }

        /// <summary>
        /// Each list is stored by reference, so later appends to olmFilterString also appear under
        /// its FilterInfo key.
        /// </summary>
        private void BuildFilterString()
        {
            FilterInfo.Add(Ralsanex.FastReporter.iOLM.Properties.Resources.MeasurmentOlm, olmFilterString);
            FilterInfo.Add(Ralsanex.FastReporter.Common.Properties.Resources.MeasurementLocation, locationFilterString);
            FilterInfo.Add(Ralsanex.FastReporter.Common.Properties.Resources.MeasurementInstruments, instrumentsFilterString);
            FilterInfo.Add(Ralsanex.FastReporter.Common.Properties.Resources.MeasurementJob, jobFilterString);
            FilterInfo.Add(Ralsanex.FastReporter.Common.Properties.Resources.MeasurementOperators, operatorsFilterString);
        }

        /// <summary>
        /// Reads Job ID, Customer and Company from the General identification group, so
        /// identification groups must already be in MeasurementData.
        /// </summary>
        private FieldCollection BuildMeasurementWindowMeasurementIdFields()
        {
            Field field = new Field("Identifiers", Ralsanex.FastReporter.Common.Properties.Resources.Identifiers, Utilities.GetIdentifiers(this));
            return new FieldCollection
            {
                field,
                new Field("Job ID", Ralsanex.FastReporter.Common.Properties.Resources.JobID, MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification].Fields["Job ID"].Value),
                new Field("Customer", Ralsanex.FastReporter.Common.Properties.Resources.Customer, MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification].Fields["Customer"].Value),
                new Field("Company", Ralsanex.FastReporter.Common.Properties.Resources.Company, MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification].Fields["Company"].Value)
            };
        }

        /// <summary>
        /// Builds the plug-specific columns. These are a channel name (only when both directions
        /// are CWDM or both are DWDM), unit models and serials for A and B, locations, operator A,
        /// link length with its verdict shown, and the loss and ORL columns. A null argument skips
        /// only the channel column, since the rest reads MeasurementData and the wrapped
        /// measurement.
        /// </summary>
        public FieldCollection BuildMeasurementWinOlmField(OlmBidirectionalMeasurement olmMeasure)
        {
            FieldCollection fieldCollection = new FieldCollection();
            if (olmMeasure != null)
            {
                string text = string.Empty;
                if (olmMeasure.MeasurementAB.OtdrTraceType == OtdrTraceType.Cwdm && olmMeasure.MeasurementBA.OtdrTraceType == OtdrTraceType.Cwdm)
                {
                    text = OlmBaseFileProcessing.GetChannelName(olmMeasure);
                    fieldCollection.Add(new Field("DWDMChannelName", Ralsanex.FastReporter.Common.Properties.Resources.DWDMChannelName, text));
                }
                else if (olmMeasure.MeasurementAB.OtdrTraceType == OtdrTraceType.Dwdm && olmMeasure.MeasurementBA.OtdrTraceType == OtdrTraceType.Dwdm)
                {
                    text = OlmBaseFileProcessing.GetDwdmChannelName(olmMeasure);
                    fieldCollection.Add(new Field("DWDMChannelName", Ralsanex.FastReporter.Common.Properties.Resources.DWDMChannelName, text));
                }
            }

            fieldCollection.Add(new Field("A_B_MODEL", Ralsanex.FastReporter.Common.Properties.Resources.A_B_MODEL, MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.LocationA].Fields["Unit model"].Value));
            fieldCollection.Add(new Field("A_B_SERIAL_NUMBER", Ralsanex.FastReporter.Common.Properties.Resources.A_B_SERIAL_NUMBER, MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.LocationA].Fields["Unit Serial Number"].Value));
            fieldCollection.Add(new Field("B_A_MODEL", Ralsanex.FastReporter.Common.Properties.Resources.B_A_MODEL, MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.LocationB].Fields["Unit model"].Value));
            fieldCollection.Add(new Field("B_A_SERIAL_NUMBER", Ralsanex.FastReporter.Common.Properties.Resources.B_A_SERIAL_NUMBER, MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.LocationB].Fields["Unit Serial Number"].Value));
            fieldCollection.Add(new Field("Locations", Ralsanex.FastReporter.Common.Properties.Resources.Locations, GetLocations()));
            // Only the A-side operator is shown in the row.
            fieldCollection.Add(new Field("Operators", Ralsanex.FastReporter.Common.Properties.Resources.Operators, MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification].Fields["Operator A"].Value));
            Field totalLength = GetTotalLength();
            totalLength.ShowVerditInMeasurementWindow = true;
            fieldCollection.Add(totalLength);
            GetTotalLoss(fieldCollection);
            return fieldCollection;
        }

        /// <summary>
        /// Two columns, loss and ORL, are added per bidirectional result wavelength. Their captions
        /// are also appended to the OLM filter list when not already present.
        /// </summary>
        private void GetTotalLoss(FieldCollection measurementWinOlmFields)
        {
            OlmBidirectionalMeasurement olmBidirectionalMeasurement = MeasurementReaderObject as OlmBidirectionalMeasurement;
            if (olmBidirectionalMeasurement == null || olmBidirectionalMeasurement.BidirectionalResults == null || olmBidirectionalMeasurement.BidirectionalResults.Count <= 0)
            {
                return;
            }

            // The AB trace type decides the label format for every wavelength.
            OtdrTraceType otdrTraceType = olmBidirectionalMeasurement.MeasurementAB.OtdrTraceType;
            foreach (BidirectionalResult bidirectionalResult in olmBidirectionalMeasurement.BidirectionalResults)
            {
                Field lossField;
                Field orlField;
                string text = OtdrFormatter.CurrentFormatter.FormatWavelength(bidirectionalResult.Wavelength, true);
                if (otdrTraceType == OtdrTraceType.Dwdm)
                {
                    // DWDM labels use nanometres with three decimals, e.g. 1.550123e-6 m gives
                    // 1550.123, with the current culture's decimal separator.
                    text = (bidirectionalResult.Wavelength * Math.Pow(10.0, 9.0)).ToString("F3");
                }

                // A validator is built per wavelength, so loss and ORL are checked against that
                // wavelength's limits.
                ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmBidirectionalMeasurement.Thresholds, bidirectionalResult.Wavelength, olmBidirectionalMeasurement, true);
                if (!double.IsNaN(bidirectionalResult.Loss))
                {
                    // A LossAccuracy of -1 both selects the end-of-fiber status for formatting and
                    // is passed to ValidateLinkLoss as its flag.
                    lossField = new Field($"LinkLoss ({text})", $"{Ralsanex.FastReporter.Common.Properties.Resources.LinkLoss} ({text})", OtdrFormatter.CurrentFormatter.FormatLoss(bidirectionalResult.Loss, ((int)bidirectionalResult.LossAccuracy == -1) ? EventStatus.EndOfFiber : EventStatus.None, withUnit: true));
                    lossField.SetVerdict(OtdrOlmStatusCalculation.GetVerdictFromMeasureState(thresholdsValidator.ValidateLinkLoss(bidirectionalResult.Loss, (int)bidirectionalResult.LossAccuracy == -1)));
                }
                else
                {
                    // A NaN loss still yields a column, holding double.NaN and no verdict; the
                    // same holds for ORL below.
                    lossField = new Field($"LinkLoss ({text})", $"{Ralsanex.FastReporter.Common.Properties.Resources.LinkLoss} ({text})", double.NaN);
                }

                if (!double.IsNaN(bidirectionalResult.Orl))
                {
                    orlField = new Field($"LinkORL ({text})", $"{Ralsanex.FastReporter.Common.Properties.Resources.LinkOrl} ({text})", OtdrFormatter.CurrentFormatter.FormatOrl(bidirectionalResult.Orl, withUnit: true));
                    orlField.SetVerdict(OtdrOlmStatusCalculation.GetVerdictFromMeasureState(thresholdsValidator.ValidateLinkOrl(bidirectionalResult.Orl)));
                }
                else
                {
                    orlField = new Field($"LinkORL ({text})", $"{Ralsanex.FastReporter.Common.Properties.Resources.LinkOrl} ({text})", double.NaN);
                }

                lossField.ShowVerditInMeasurementWindow = true;
                orlField.ShowVerditInMeasurementWindow = true;
                if (!olmFilterString.Contains(lossField.Caption))
                {
                    olmFilterString.Add(lossField.Caption);
                }

                if (!olmFilterString.Contains(orlField.Caption))
                {
                    olmFilterString.Add(orlField.Caption);
                }
                measurementWinOlmFields.Add(lossField);
                measurementWinOlmFields.Add(orlField);
            }
        }

        /// <summary>
        /// Refreshes loss and ORL columns in place. A column with the same name is replaced;
        /// otherwise the column is added and its caption appended to the OLM filter list.
        /// </summary>
        private void UpdateLossAndOrl(FieldCollection fieldCollection)
        {
            OlmBidirectionalMeasurement olmBidirectionalMeasurement = MeasurementReaderObject as OlmBidirectionalMeasurement;
            if (olmBidirectionalMeasurement == null || olmBidirectionalMeasurement.BidirectionalResults == null || olmBidirectionalMeasurement.BidirectionalResults.Count <= 0)
            {
                return;
            }

            foreach (BidirectionalResult bidirectionalResult in olmBidirectionalMeasurement.BidirectionalResults)
            {
                string text = OtdrFormatter.CurrentFormatter.FormatWavelength(bidirectionalResult.Wavelength, true);
                if (olmBidirectionalMeasurement.MeasurementAB.OtdrTraceType == OtdrTraceType.Dwdm)
                {
                    text = (bidirectionalResult.Wavelength * Math.Pow(10.0, 9.0)).ToString("F3");
                }

                ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmBidirectionalMeasurement.Thresholds, bidirectionalResult.Wavelength, olmBidirectionalMeasurement, true)
                {
                    BidirectionalMeasurement = olmBidirectionalMeasurement
                };
                Field lossField;
                Field orlField;
                // Here the NaN test is made on the loss alone. When the loss is NaN, both columns
                // hold the invariant text "NaN" and get no verdict.
                if (!double.IsNaN(bidirectionalResult.Loss))
                {
                    lossField = new Field($"LinkLoss ({text})", $"{Ralsanex.FastReporter.Common.Properties.Resources.LinkLoss} ({text})", OtdrFormatter.CurrentFormatter.FormatLoss(bidirectionalResult.Loss, ((int)bidirectionalResult.LossAccuracy == -1) ? EventStatus.EndOfFiber : EventStatus.None, withUnit: true));
                    orlField = new Field($"LinkORL ({text})", $"{Ralsanex.FastReporter.Common.Properties.Resources.LinkOrl} ({text})", OtdrFormatter.CurrentFormatter.FormatOrl(bidirectionalResult.Orl, withUnit: true));
                    lossField.SetVerdict(OtdrOlmStatusCalculation.GetVerdictFromMeasureState(thresholdsValidator.ValidateLinkLoss(bidirectionalResult.Loss, (int)bidirectionalResult.LossAccuracy == -1)));
                    orlField.SetVerdict(OtdrOlmStatusCalculation.GetVerdictFromMeasureState(thresholdsValidator.ValidateLinkOrl(bidirectionalResult.Orl)));
                }
                else
                {
                    lossField = new Field($"LinkLoss ({text})", $"{Ralsanex.FastReporter.Common.Properties.Resources.LinkLoss} ({text})", double.NaN.ToString(CultureInfo.InvariantCulture));
                    orlField = new Field($"LinkORL ({text})", $"{Ralsanex.FastReporter.Common.Properties.Resources.LinkOrl} ({text})", double.NaN.ToString(CultureInfo.InvariantCulture));
                }

                lossField.ShowVerditInMeasurementWindow = true;
                orlField.ShowVerditInMeasurementWindow = true;
                bool lossFieldFound = false;
                bool orlFieldFound = false;
                foreach (Field item in fieldCollection)
                {
                    if (item.Name == lossField.Name)
                    {
                        lossFieldFound = true;
                    }

                    if (item.Name == orlField.Name)
                    {
                        orlFieldFound = true;
                    }
                }

                if (lossFieldFound)
                {
                    fieldCollection[lossField.Name] = lossField;
                }
                else
                {
                    fieldCollection.Add(lossField);
                    olmFilterString.Add(lossField.Caption);
                }

                if (orlFieldFound)
                {
                    fieldCollection[orlField.Name] = orlField;
                    continue;
                }

                fieldCollection.Add(orlField);
                olmFilterString.Add(orlField.Caption);
            }
        }

        /// <summary>
        /// Sets the shared formatter's distance unit from the report settings before formatting,
        /// which also affects later formatting through it. Configuration measurements get an empty
        /// value and no verdict. A NaN length is shown as double.NaN.ToString() in the current
        /// culture. The validator is built with a NaN wavelength and validates the length as is,
        /// NaN included.
        /// </summary>
        private Field GetTotalLength()
        {
            OtdrFormatter.CurrentFormatter.DistanceUnit = BaseServiceRepository.ReportSettings.DistanceUnit;
            OlmBidirectionalMeasurement olmBidirectionalMeasurement = MeasurementReaderObject as OlmBidirectionalMeasurement;
            Field field;
            if (MeasurementType == Ralsanex.FastReporter.iOLM.Properties.Resources.MeasurementTypeIOLM_Config)
            {
                field = new Field("LinkLength", Ralsanex.FastReporter.iOLM.Properties.Resources.LinkLength, string.Empty);
            }
            else
            {
                string value;
                if (double.IsNaN(olmBidirectionalMeasurement.LinkLength))
                {
                    field = new Field("LinkLength", Ralsanex.FastReporter.iOLM.Properties.Resources.LinkLength, double.NaN.ToString());
                }
                else
                {
                    value = OtdrFormatter.CurrentFormatter.FormatDistance(olmBidirectionalMeasurement.LinkLength, true);
                    field = new Field("LinkLength", Ralsanex.FastReporter.iOLM.Properties.Resources.LinkLength, value);
                }

                ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmBidirectionalMeasurement.Thresholds, double.NaN, olmBidirectionalMeasurement, true)
                {
                    BidirectionalMeasurement = olmBidirectionalMeasurement
                };
                field.SetVerdict(OtdrOlmStatusCalculation.GetVerdictFromMeasureState(thresholdsValidator.ValidateLinkLength(olmBidirectionalMeasurement.LinkLength)));
            }

            return field;
        }

        /// <summary>
        /// Collects distinct non-empty location values from the Identifiers group, matching literal
        /// or resource captions for Location, Location A and Location B. It keeps first-seen order
        /// and joins the values with "; ". Example: A "CO1" and B "CO1" give "CO1"; A "CO1" and B
        /// "Cab7" give "CO1; Cab7".
        /// </summary>
        private string GetLocations()
        {
            string text = string.Empty;
            List<string> list = new List<string>();
            foreach (Field field in MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.Identifiers].Fields)
            {
                if (field.Caption == "Location A" || field.Caption == "Location B" || field.Caption == Ralsanex.FastReporter.Common.Properties.Resources.Location || field.Caption == Ralsanex.FastReporter.Common.Properties.Resources.LocationA || field.Caption == Ralsanex.FastReporter.Common.Properties.Resources.LocationB)
                {
                    if (!string.IsNullOrEmpty(field.DisplayValue) && !list.Contains(field.DisplayValue))
                    {
                        list.Add(field.DisplayValue);
                    }
                }
            }

            foreach (string item in list)
            {
                text = text + item + "; ";
            }

            // Trim removes the trailing separator, and also any leading or trailing semicolons or
            // spaces of the values themselves.
            char[] trimChars = new char[2] { ';', ' ' };
            return text.Trim(trimChars);
        }

        /// <summary>
        /// Refreshes the summary and window columns from the current analysis, optionally rerunning
        /// the bidirectional analysis first. An exception from that analysis does not stop the
        /// refresh.
        /// </summary>
        private void UpdateInfo(bool analyse = false)
        {
            OlmBidirectionalMeasurement olmBidirectionalMeasurement = MeasurementReaderObject as OlmBidirectionalMeasurement;
            try
            {
                if (analyse)
                {
                    new BidirectionalLinkAnalysis(olmBidirectionalMeasurement).Analyse();
                }
            }
            catch
            {
            }

            // Only "iOLM BDR" files get a new summary object; other file types rebuild the groups
            // from the existing one.
            switch (TestFile.FileType)
            {
                case "iOLM BDR":
                    summaryInformation = new MeasurementSummaryInformation(this, olmBidirectionalMeasurement, false, IsIcertMeasurement);
                    break;
            }

            summaryGroups = new Groups(Ralsanex.FastReporter.iOLM.Properties.Resources.Summary, summaryInformation.GetSummaryGroups());
            MeasurementData[Ralsanex.FastReporter.iOLM.Properties.Resources.Summary] = summaryGroups;
            Field totalLength = GetTotalLength();
            totalLength.ShowVerditInMeasurementWindow = true;
            MeasurementWindowInfo.PlugSpecificFields["LinkLength"].Value = totalLength.DisplayValue;
            MeasurementWindowInfo.PlugSpecificFields["LinkLength"].SetVerdict(totalLength.Verdict);
            UpdateLossAndOrl(MeasurementWindowInfo.PlugSpecificFields);
            OlmBidirectionalMeasurement olmBidirectionalMeasurement2 = MeasurementReaderObject as OlmBidirectionalMeasurement;
            if (olmBidirectionalMeasurement2.Thresholds.Names.Length != 0)
            {
                string[] names = olmBidirectionalMeasurement2.Thresholds.Names;
                foreach (string threshold in names)
                {
                    OlmBaseFileProcessing.UpdateMeasurementWindowOptionalColumnsValue(this, threshold, olmBidirectionalMeasurement2.LinkElements);
                }
            }
            else
            {
                OlmBaseFileProcessing.UpdateMeasurementWindowOptionalColumnsValue(this, string.Empty, olmBidirectionalMeasurement2.LinkElements);
            }
        }

        /// <summary>
        /// Prepares thresholds before a build. In file mode nothing changes unless
        /// replaceFileThresholds is set. In that case all three sets are restored from clones of
        /// the snapshots, and application thresholds are not applied.
        /// </summary>
        public void SetThresholdsData(bool replaceFileThresholds = false)
        {
            OlmProperties olmProperties = OlmProperties.CreateInstance();
            OlmBidirectionalMeasurement olmBidirectionalMeasurement = MeasurementReaderObject as OlmBidirectionalMeasurement;
            if (olmProperties.UseThresholdsFromFile)
            {
                if (!replaceFileThresholds)
                {
                    return;
                }

                olmBidirectionalMeasurement.Thresholds = OriginalThreshodsFromFile.Clone() as Ralsanex.Olm.Thresholds;
                olmBidirectionalMeasurement.MeasurementAB.Thresholds = OriginalAbThreshodsFromFile.Clone() as Ralsanex.Olm.Thresholds;
                olmBidirectionalMeasurement.MeasurementBA.Thresholds = OriginalBaThreshodsFromFile.Clone() as Ralsanex.Olm.Thresholds;
                return;
            }
            else
            {
                // Outside file mode, the flags come from the application properties. Standard
                // names are set only for iCERT measurements and cleared to null otherwise;
                // application thresholds are then filled in.
                olmBidirectionalMeasurement.Thresholds.Enabled = OlmProperties.CreateInstance().ApplyCustomThresholds;
                if (IsIcertMeasurement)
                {
                    olmBidirectionalMeasurement.Thresholds.Names = OlmProperties.CreateInstance().ApplicationStandards.ToArray();
                    olmBidirectionalMeasurement.Thresholds.Otdr.DynamicBudgetLossStatus = olmProperties.ApplyDynamicThresholds;
                }
                else
                {
                    olmBidirectionalMeasurement.Thresholds.Names = null;
                }

                olmBidirectionalMeasurement.Thresholds.Otdr.FixedLinkLossStatus = olmProperties.ApplyFixedThresholds;
                olmBidirectionalMeasurement.Thresholds.Otdr.ApplyThresholdsOnElementsStatus = olmProperties.ApplyElementsThresholds;
            }

            BuildThresholdsFromApplication(olmBidirectionalMeasurement, olmProperties);
        }

        /// <summary>
        /// Fills application thresholds into the AB sets. Fiber type None is resolved by a helper,
        /// and BiDirectional is treated as single mode, before the settings lookup. A null overall
        /// OTDR collection leaves everything unchanged.
        /// </summary>
        private void BuildThresholdsFromApplication(OlmBidirectionalMeasurement olMmeasure, OlmProperties iOlmProperties)
        {
            FiberTypes fiberTypes = OtdrOlmBaseMeasurement.GetFiberTypes(this, isBidir: true);
            if (fiberTypes == FiberTypes.None)
            {
                fiberTypes = OlmBaseFileProcessing.GetFiberForNone(this);
            }
            else if (fiberTypes == FiberTypes.BiDirectional)
            {
                fiberTypes = FiberTypes.SingleMode;
            }

            AppThresholdHelperClass appThresholdHelperClass = AppThresholdHelperClass.CreateInstance();
            if (olMmeasure.Thresholds.Otdr != null && olMmeasure.Thresholds.Otdr.Count > 0)
            {
                olMmeasure.MeasurementAB.Thresholds.Otdr.ApplyThresholdsOnElementsStatus = iOlmProperties.ApplyElementsThresholds;
                // Measurements that need a configuration update first get BA and overall
                // re-derived. Then minimum and maximum link length are set from the
                // wavelength-independent settings, converted from the report distance unit to
                // metres; a missing limit object is created first.
                if (TestConfigurationConverter.UpdateRequired(olMmeasure))
                {
                    CloneUnidirBidirThresholds(olMmeasure);
                    foreach (ThresholdItem independentThreshold in iOlmProperties.ApplicationThresholds[fiberTypes.ToString()].WavelengthIndependentThresholds)
                    {
                        if (independentThreshold.Name == Ralsanex.FastReporter.iOLM.Properties.Resources.MINIMUM_LINK_LENGTH)
                        {
                            Ralsanex.Olm.Thresholds thresholds = olMmeasure.Thresholds;
                            if (thresholds.MinimumLinkLength == null)
                            {
                                thresholds.MinimumLinkLength = new ThresholdValue();
                            }

                            olMmeasure.Thresholds.MinimumLinkLength.Fail = OtdrOlmConversionHelper.TransformValueToMeters(System.Convert.ToDouble(independentThreshold.FailValue.Value), BaseServiceRepository.ReportSettings.DistanceUnit);
                            olMmeasure.Thresholds.MinimumLinkLength.Applicable = System.Convert.ToBoolean(independentThreshold.IsApply.Value);
                        }
                        else if (independentThreshold.Name == Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_LINK_LENGTH)
                        {
                            Ralsanex.Olm.Thresholds thresholds2 = olMmeasure.Thresholds;
                            if (thresholds2.MaximumLinkLength == null)
                            {
                                thresholds2.MaximumLinkLength = new ThresholdValue();
                            }

                            olMmeasure.Thresholds.MaximumLinkLength.Fail = OtdrOlmConversionHelper.TransformValueToMeters(System.Convert.ToDouble(independentThreshold.FailValue.Value), BaseServiceRepository.ReportSettings.DistanceUnit);
                            olMmeasure.Thresholds.MaximumLinkLength.Applicable = System.Convert.ToBoolean(independentThreshold.IsApply.Value);
                        }
                    }
                }

                // Wavelength-dependent, wavelength-independent and element thresholds are filled
                // into each AB OTDR entry, and the first two into each AB bidirectional entry.
                foreach (BasicThreshold otdrThreshold in olMmeasure.MeasurementAB.Thresholds.Otdr)
                {
                    appThresholdHelperClass.FillWavelengthDependentApplicationThresholds(iOlmProperties, otdrThreshold, "iOLM", fiberTypes);
                    appThresholdHelperClass.FillWavelengthInDependentApplicationThresholds(iOlmProperties, otdrThreshold, "iOLM", fiberTypes);
                    appThresholdHelperClass.FilLElementstApplicationThresholds(iOlmProperties, otdrThreshold, "iOLM", fiberTypes);
                }

                foreach (BasicThreshold bidirThreshold in olMmeasure.MeasurementAB.Thresholds.Bidir)
                {
                    appThresholdHelperClass.FillWavelengthDependentApplicationThresholds(iOlmProperties, bidirThreshold, "iOLM", fiberTypes);
                    appThresholdHelperClass.FillWavelengthInDependentApplicationThresholds(iOlmProperties, bidirThreshold, "iOLM", fiberTypes);
                }

                // With unidirectional-to-bidirectional thresholds enabled, the bidirectional set
                // becomes a copy of the OTDR set unless its element thresholds are already on.
                // Element thresholds are then filled under the BDR type. Otherwise the
                // bidirectional set is emptied.
                if (iOlmProperties.ApplyUnidirBidirThresholds)
                {
                    if (!olMmeasure.MeasurementAB.Thresholds.Bidir.ApplyThresholdsOnElementsStatus)
                    {
                        olMmeasure.MeasurementAB.Thresholds.Bidir = olMmeasure.MeasurementAB.Thresholds.Otdr.Clone() as BasicThresholdCollection;
                    }

                    if (olMmeasure.MeasurementAB.Thresholds.Bidir != null)
                    {
                        foreach (BasicThreshold bidirThreshold in olMmeasure.MeasurementAB.Thresholds.Bidir)
                        {
                            appThresholdHelperClass.FilLElementstApplicationThresholds(iOlmProperties, bidirThreshold, "iOLM BDR", fiberTypes);
                        }
                    }
                }
                else
                {
                    olMmeasure.MeasurementAB.Thresholds.Bidir.Clear();
                }

                OlmBaseFileProcessing.UpdateValuesInMeasurement(olMmeasure, iOlmProperties.ApplyUnidirBidirThresholds, iOlmProperties.ApplyUnidir, iOlmProperties.IgnoreUnidir);
                // BA and overall thresholds are re-derived from the freshly filled AB sets.
                CloneUnidirBidirThresholds(olMmeasure);
            }
            else if (olMmeasure.Thresholds.Otdr != null && olMmeasure.Thresholds.Otdr.Count <= 0)
            {
                // An empty OTDR collection is created from application settings, the element data
                // is synchronised, and the named element thresholds are applied on the new set.
                CreateApplicationThreshold(olMmeasure, iOlmProperties);
                olMmeasure.PerformDataSync();
                olMmeasure.Thresholds.Otdr.ApplyAllNamedConnectorLoss(olMmeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                olMmeasure.Thresholds.Otdr.ApplyAllNamedReflectance(olMmeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                olMmeasure.Thresholds.Otdr.ApplyAllNamedSpliceLoss(olMmeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                olMmeasure.Thresholds.Otdr.ApplyAllNamedCouplerLoss(olMmeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                olMmeasure.Thresholds.Otdr.ApplyAllNamedCouplerReflectance(olMmeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
            }
        }

        /// <summary>
        /// Creates one OTDR threshold per wavelength used by AB, keeping the raw wavelength;
        /// nothing is added when AB has no wavelengths. The lookup key is the formatted wavelength
        /// parsed back to a number, or 0 if parsing fails. A known key with a non-null item list
        /// fills the threshold from those items. A known key with a null list adds nothing. An
        /// unknown key asks the helper for new items and adds a threshold only when it returns
        /// some.
        /// </summary>
        private void CreateApplicationThreshold(OlmBidirectionalMeasurement olmMeasure, OlmProperties iOlmProperties)
        {
            FiberTypes fiberTypes = OtdrOlmBaseMeasurement.GetFiberTypes(this, isBidir: true);
            if (fiberTypes == FiberTypes.None)
            {
                fiberTypes = OlmBaseFileProcessing.GetFiberForNone(this);
            }
            else if (fiberTypes == FiberTypes.BiDirectional)
            {
                fiberTypes = FiberTypes.SingleMode;
            }

            if (olmMeasure.MeasurementAB.WavelengthsUsed == null || olmMeasure.MeasurementAB.WavelengthsUsed.Length == 0)
            {
                return;
            }

            AppThresholdHelperClass appThresholdHelperClass = AppThresholdHelperClass.CreateInstance();
            double[] wavelengthsUsed = olmMeasure.MeasurementAB.WavelengthsUsed;
            foreach (double num in wavelengthsUsed)
            {
                double.TryParse(OtdrFormatter.CurrentFormatter.FormatWavelength(num), out var result);
                if (iOlmProperties.ApplicationThresholds[fiberTypes.ToString()].WavelengthDependentThresholds.ContainsKey(result))
                {
                    ThresholdItemCollection thresholdItemCollection = iOlmProperties.ApplicationThresholds[fiberTypes.ToString()].WavelengthDependentThresholds[result];
                    if (thresholdItemCollection != null)
                    {
                        BasicThreshold basicThreshold = new BasicThreshold
                        {
                            Wavelength = num
                        };
                        foreach (ThresholdItem item in thresholdItemCollection)
                        {
                            appThresholdHelperClass.AssignAppThresholdToMes(basicThreshold, item, MeasurementType);
                        }

                        olmMeasure.Thresholds.Otdr.Add(basicThreshold.Clone() as BasicThreshold);
                    }

                    continue;
                }

                List<ThresholdItem> list = AppThresholdHelperClass.CreateInstance().CreateNewThresholdForWavelengthDependentThresholds(result, fiberTypes);
                if (list != null && list.Count > 0)
                {
                    BasicThreshold basicThreshold2 = new BasicThreshold
                    {
                        Wavelength = num
                    };
                    foreach (ThresholdItem thresholdItem in list)
                    {
                        appThresholdHelperClass.AssignAppThresholdToMes(basicThreshold2, thresholdItem, MeasurementType);
                    }

                    olmMeasure.Thresholds.Otdr.Add(basicThreshold2.Clone() as BasicThreshold);
                }
            }
        }

        /// <summary>
        /// The field value becomes text through string.Concat (null gives an empty string). It is
        /// applied to the first fiber characteristics of the first parameter set of each direction
        /// that has one, and the analysis is then rerun.
        /// </summary>
        private void UpdateValuesForFiberType(Field field)
        {
            OlmBidirectionalMeasurement olmBidirectionalMeasurement = MeasurementReaderObject as OlmBidirectionalMeasurement;
            if (olmBidirectionalMeasurement != null && olmBidirectionalMeasurement.MeasurementAB.OtdrParameters.Count > 0)
            {
                olmBidirectionalMeasurement.MeasurementAB.OtdrParameters[0].FirstPhysicalFiberCharacteristics.FiberTypes = OlmBaseFileProcessing.GetFiberTypeAsEnum(string.Concat(field.Value));
            }

            if (olmBidirectionalMeasurement != null && olmBidirectionalMeasurement.MeasurementBA.OtdrParameters.Count > 0)
            {
                olmBidirectionalMeasurement.MeasurementBA.OtdrParameters[0].FirstPhysicalFiberCharacteristics.FiberTypes = OlmBaseFileProcessing.GetFiberTypeAsEnum(string.Concat(field.Value));
            }

            UpdateInfo(analyse: true);
        }

        /// <summary>
        /// Both directions get the same count. Convert.ToInt32 turns a null value into 0 and throws
        /// on non-numeric text before anything changes.
        /// </summary>
        private void UpdateValuesForNumberOfConnections(Field field)
        {
            OlmBidirectionalMeasurement olmBidirectionalMeasurement = MeasurementReaderObject as OlmBidirectionalMeasurement;
            olmBidirectionalMeasurement.MeasurementAB.NumberOfConnectorsUsedForMaximumLinkLoss = Convert.ToInt32(field.Value);
            olmBidirectionalMeasurement.MeasurementBA.NumberOfConnectorsUsedForMaximumLinkLoss = Convert.ToInt32(field.Value);
            UpdateInfo(analyse: true);
        }

        /// <summary>
        /// Same update as for connectors, applied to the splice count of both directions.
        /// </summary>
        private void UpdateValuesForNumberOfSplices(Field field)
        {
            OlmBidirectionalMeasurement olmBidirectionalMeasurement = MeasurementReaderObject as OlmBidirectionalMeasurement;
            olmBidirectionalMeasurement.MeasurementAB.NumberOfSplicesUsedForMaximumLinkLoss = Convert.ToInt32(field.Value);
            olmBidirectionalMeasurement.MeasurementBA.NumberOfSplicesUsedForMaximumLinkLoss = Convert.ToInt32(field.Value);
            UpdateInfo(analyse: true);
        }

        public void ShowDiagnostics()
        {
        }

        /// <summary>
        /// Set once in the constructor from the AB measurement's iCERT flag.
        /// </summary>
        public bool IsIcertMeasurement { get; }

        /// <summary>
        /// Non-null only for measurements from job files. It gates the job verdict, test-flow
        /// comments, the modification flag and raw-data loading.
        /// </summary>
        public JobFileData JobFileDetails { get; set; }

        /// <summary>
        /// Replaced by a new empty list at initialisation and on every UpdateMeasurements call,
        /// then passed to AddCertificationView.
        /// </summary>
        public List<Field> CertificationStandardFieldsApplied { get; private set; } = new List<Field>();

        public bool SelectMeasurementWithFileSelection { get; set; } = true;

        /// <summary>
        /// Runs only in application-threshold mode, with custom thresholds applied, for iCERT
        /// measurements: the dynamic budget loss switch then follows the application setting. In
        /// the constructor this runs before BuildMeasurementData.
        /// </summary>
        private void ApplyDynamicThresholds()
        {
            if (!OlmProperties.CreateInstance().UseThresholdsFromFile)
            {
                OlmBidirectionalMeasurement olmBidirectionalMeasurement = MeasurementReaderObject as OlmBidirectionalMeasurement;
                if (OlmProperties.CreateInstance().ApplyCustomThresholds && IsIcertMeasurement && olmBidirectionalMeasurement != null)
                {
                    olmBidirectionalMeasurement.Thresholds.Otdr.DynamicBudgetLossStatus = OlmProperties.CreateInstance().ApplyDynamicThresholds;
                }
            }
        }
    }
}
