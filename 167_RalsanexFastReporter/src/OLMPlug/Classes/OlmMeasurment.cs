/*
 * Wraps one OlmMeasurement read from an iOLM, BDR, job or configuration file and turns it into
 * report data: identification and summary groups, measurement-window cells, threshold information
 * and matching identifiers. The constructor settings fix the measurement type and direction, add
 * any missing wavelength parameters to configuration files, then run ApplyDynamicThresholds,
 * BuildMeasurementData and UpdateMatchingIdentifiers in that order. After that, UpdateMeasurements
 * dispatches each edited Field by name or caption to a handler that changes the underlying
 * OlmMeasurement. Many handlers re-run LinkAnalysis between LoadRawData and RemoveRawData calls,
 * then rebuild the summary, thresholds and window columns. The handlers share summaryInformation,
 * summaryGroups, identificationGroups, the OriginalThresholdsFromFile snapshot and the saved
 * standard and unbalanced splitter sets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Services;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Olm;
using Ralsanex.Olm.Settings;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Olm.Topology;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Umm;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;
using WavelengthHelper = Ralsanex.Otdr.Helper.Wavelength;
using WavelengthValue = Ralsanex.Otdr.Value.Wavelength;

using Convert = System.Convert;
using ThresholdsValidator = Ralsanex.Olm.ThresholdsValidator;
namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    /// <summary>
    /// Report-side measurement for a single OlmMeasurement. MeasurementReaderObject is expected to
    /// hold that OlmMeasurement, and most methods cast it back before changing it. Many members
    /// treat configuration files (IsConfig) differently from measurement and job files. Config
    /// files take their iCERT flag from supportIcert and get an empty link length. Their fiber type
    /// comes from the used wavelengths, and their Ior and Rbs edits go to a chosen characteristic
    /// index.
    /// </summary>
    public sealed class OlmMeasurment : OtdrOlmBaseMeasurement, IExtendedMeasurementForCertification
    {
        #region Variable Declaration

        /// <summary>
        /// Field collection passed to AddCertificationView only when an ApplicationThreshold or
        /// threshold edit is applied to a configuration file. For other files the measurement
        /// window's PlugSpecificFields are used instead.
        /// </summary>
        private readonly FieldCollection measureWinOlmFields = new FieldCollection();
        /// <summary>
        /// Certification filter names. They are rebuilt from InitCertificationFilterString at the
        /// start of every UpdateMeasurements call and in InitMeasurementSpecificFilterString, then
        /// handed to AddCertificationView and AddOrRemoveCertificationFilterFromFileInfo.
        /// </summary>
        private List<string> certificationFilterString = new List<string>();

       
        /// <summary>
        /// Holds the iCERT state for configuration files. It starts from olmMeasure.IsiCERT,
        /// UpdateICert switches it, and the IsIcertMeasurement getter returns it whenever IsConfig
        /// is true.
        /// </summary>
        private bool supportIcert;
        /// <summary>
        /// Rebuilt on most edits. Its GetSummaryGroups result is cleared before a new instance
        /// replaces it, and summaryGroups wraps that result under Resources.Summary.
        /// </summary>
        private MeasurementSummaryInformation summaryInformation;
        private Groups summaryGroups;
        /// <summary>
        /// Set by BuildMeasurementDataGroups and rebuilt by UpdateDirection. FillMeasurementData
        /// stores it under CommonResources.Identification.
        /// </summary>
        private Groups identificationGroups;
        /// <summary>
        /// Cache behind IsIcertMeasurement for non-configuration files. The getter refreshes it
        /// from olmMeasure.IsiCERT on every read, and returns the cached value when
        /// MeasurementReaderObject is not an OlmMeasurement.
        /// </summary>
        private bool isIcertMeasurement;
        /// <summary>
        /// A copy of the measure's ExpectedLinkElements, saved when the splitter type is switched
        /// to unbalanced. It is put back on the measure when the type returns to standard, so the
        /// two splitter definitions survive a round trip.
        /// </summary>
        private LinkElementCollection standardSplitters;
        /// <summary>
        /// Thresholds snapshot taken in the constructor before application thresholds are applied.
        /// SetThresholdsData(true) puts a clone of it back when UseThresholdsFromFile is on.
        /// Several edit paths re-take the snapshot under that same setting, so later restores
        /// return the edited values.
        /// </summary>
        public Thresholds OriginalThresholdsFromFile;        

        /// <summary>
        /// Certification fields applied to this measurement. UpdateMeasurements and
        /// InitMeasurementSpecificFilterString reset it to a new empty list, and certification
        /// helpers fill it. CertificationStandardFieldsApplied exposes the same list.
        /// </summary>
        public List<Field> CertificationApplied { get; set; } = new List<Field>();

        /// <summary>
        /// True only after the unbalanced splitter type is chosen while no DistributedTapTopology
        /// is stored in UnbalancedSplitters. It is passed to each MeasurementSummaryInformation
        /// built here, except in UpdateNumberOfCustoms for measurement and job files, which passes
        /// false.
        /// </summary>
        public bool IsEmptyUnbalancedSplitterSequence { get; set; }

        /// <summary>
        /// The distributed-tap topology removed from the measure when the splitter type switches to
        /// standard. It is put back on the measure when the type switches to unbalanced again.
        /// </summary>
        public DistributedTapTopology UnbalancedSplitters { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="olmMeasure"></param>
        /// <param name="testFile"></param> 
        public OlmMeasurment(OlmMeasurement olmMeasure, ITestFile testFile)
            : base(olmMeasure, testFile, BaseServiceRepository.ReportSettings, BaseServiceRepository.MeasurementSelectionService, BaseServiceRepository.MatchingService)
        {
            SupportMainMeasurement = true;

            // Only files of type "iOLM" go through ModifyIfOldMeasurement. That happens before
            // IsiCERT and the thresholds are read, so the flags and the snapshot below see the
            // measure as modified.
            if (testFile.FileType == "iOLM")
            {
                OlmBaseFileProcessing.ModifyIfOldMeasurement(olmMeasure);
            }

            isIcertMeasurement = olmMeasure.IsiCERT;
            supportIcert = olmMeasure.IsiCERT;
            // The snapshot is taken here, before ApplyDynamicThresholds and BuildMeasurementData
            // (through SetThresholdsData) can replace the thresholds with application settings.
            OriginalThresholdsFromFile = (Thresholds)olmMeasure.Thresholds.Clone();

            // MeasurementType briefly holds the file type, and SetMeasurementDirection runs in
            // between. The type is then overwritten: job files and AB_BA files become "iOLM", and
            // every other file takes OlmFile.MeasurementType. The `as` cast means any non-job,
            // non-AB_BA file must be an OlmFile.
            MeasurementType = testFile.FileType;
            SetMeasurementDirection(olmMeasure, testFile);

            if (testFile is BaseJobFile || testFile.Direction == MeasurementDirection.AB_BA)
            {
                MeasurementType = "iOLM";
            }
            else
            {
                MeasurementType = (testFile as OlmFile).MeasurementType;
            }
              // Configuration files are recognised by comparing the resolved MeasurementType with
              // the config resource string. IsConfig is set here and then changes many later
              // branches.
              if (MeasurementType == Ralsanex.FastReporter.iOLM.Properties.Resources.MeasurementTypeIOLM_Config)
              {
                  IsConfig = true;

                      bool isFirstMeasurement = false;
                      bool isSecondMeasurement = false;
                      // Makes sure the configuration measure has OtdrParameters for both 1.55e-06
                      // and 8.5e-07, compared by exact double equality. Example: a file with only
                      // a 1.55e-06 entry sets isFirstMeasurement only, so a single 8.5e-07 entry
                      // is appended with one SingleMode characteristic. A file with both entries
                      // gets nothing added.
                      foreach (var otdrParameter in olmMeasure.OtdrParameters)
                      {
                          double wavelength = otdrParameter.Wavelength;
                          if (wavelength == 1.55e-06)
                          {
                              isFirstMeasurement = true;
                          }
                          else if (wavelength == (8.5e-07))
                          {
                              isSecondMeasurement = true;
                          }
                      }

                      if (!isFirstMeasurement)
                      {
                          var otdrParam = new OtdrParameters();
                          otdrParam.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics(1.55e-06, FiberCode.SingleMode));                                           
                          otdrParam.Wavelength = 1.55e-06;
                          olmMeasure.OtdrParameters.Add(otdrParam);
                      }

                      if (!isSecondMeasurement)
                      {
                          var otdrParam = new OtdrParameters();
                          otdrParam.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics(8.5e-07, FiberCode.SingleMode));
                          otdrParam.Wavelength = 8.5e-07;
                          olmMeasure.OtdrParameters.Add(otdrParam);
                      }

                      // The corrector reports whether it changed the bidirectional thresholds.
                      // Only a real change marks the test file as modified.
                      var isCorrected = BidirThresholdsCorrector.CorrectBidirThresholds(olmMeasure);
                      if (isCorrected)
                      {
                          testFile.IsModified = true;
                      }                   
              }

            //Adding information after extract thresholds from file
            ApplyDynamicThresholds();
            // BuildMeasurementData is the override below: base build, then SetThresholdsData, job
            // comments and MeasurementThresholds. UpdateMatchingIdentifiers reads the
            // Identification group from MeasurementData, so it has to run after the data is built.
            BuildMeasurementData();
            UpdateMatchingIdentifiers();

            //if the measurement is a sub measurement it cannot be deleted
            CanBeDeleted = false;
        }

        /// <summary>
        /// Resolves Direction in three cases. For a non-job file recorded as AB_BA, the measure is
        /// AB if it equals MeasurementAB of the first bidirectional pair, and BA otherwise,
        /// including when the reader object is not OlmData. For a job file, the direction comes
        /// from FiberInformation, or is AB when that is missing. For any other file the file's own
        /// Direction is used.
        /// </summary>
        protected override void SetMeasurementDirection(OlmMeasurement olmMeasure, ITestFile testFile)
        {
            if (!(testFile is BaseJobFile))
            {
                if (testFile.Direction == MeasurementDirection.AB_BA)
                {
                    OlmData olmData = testFile.DataReaderObject as OlmData;
                    // Only the first bidirectional pair is checked. A measure that matches no
                    // MeasurementAB there is treated as BA.
                    if (olmData != null && olmData.OlmBidirectionalMeasures[0].MeasurementAB.Equals(olmMeasure))
                    {
                        Direction = MeasurementDirection.AB;
                    }
                    else
                    {
                        Direction = MeasurementDirection.BA;
                    }

                    return;
                }
            }
            else
            {
                if (olmMeasure.FiberInformation != null)
                {
                    Direction = GetDirection(olmMeasure.FiberInformation.LocationsDirection);
                }
                else
                {
                    Direction = MeasurementDirection.AB;
                }

                // Job measures without FiberInformation get an empty one. Later code reads
                // olmMeasure.FiberInformation.Code directly, for example in the default-settings
                // reset and the Ior and backscatter updates.
                if (olmMeasure.FiberInformation == null)
                {
                    olmMeasure.FiberInformation = new FiberInformation();
                }

                return;
            }

            // Reached only for non-job files whose Direction is not AB_BA.
            Direction = testFile.Direction;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="olmMeasure"></param>
        /// <param name="testFile"></param> 
        /// <param name="jobFileDetails"></param>
        public OlmMeasurment(OlmMeasurement olmMeasure, ITestFile testFile, JobFileData jobFileDetails)
            : this(olmMeasure, testFile)
        {
            // JobFileDetails is assigned only after the chained constructor has run. During that
            // run, UpdateJobCommentIfJobFile inside BuildMeasurementData found no job details, so
            // the test-flow comments are fetched here.
            JobFileDetails = jobFileDetails;

            if (JobFileDetails != null)
            {
                //write iolm filed test flow comment to the job window
                JobComments.GetTestFlowCommentFields(JobFileDetails, this);
                // Save-as entries use the "description|pattern" filter format. One pair is
                // appended to the job's list every time this constructor runs with job details.
                jobFileDetails.SaveAsSupportedExtensions.Add("iOLM File(*.iolm)|*.iolm");
                jobFileDetails.SaveAsSupportedExtensions.Add("iOLM Json (*.json)|*.json");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Any LocationsDirection other than BToA, including AToB and unknown values, maps to AB.
        /// </summary>
        private MeasurementDirection GetDirection(LocationsDirection locationsDirection)
        {
            switch (locationsDirection)
            {
                case LocationsDirection.AToB:
                    return MeasurementDirection.AB;
                case LocationsDirection.BToA:
                    return MeasurementDirection.BA;
                default:
                    return MeasurementDirection.AB;
            }
        }

        /// <summary>
        /// The thresholds are set up after the base build and before MeasurementThresholds is
        /// computed, so the threshold information reflects the application or file thresholds
        /// chosen by SetThresholdsData. The key passed to BuildThresholdInformation is the
        /// measurement id text joined directly to the file name; for example, id "M1" and file
        /// "a.iolm" give "M1a.iolm".
        /// </summary>
        public override void BuildMeasurementData()
        {
            base.BuildMeasurementData();
            SetThresholdsData();

            OlmMeasurement olmMeasure = MeasurementReaderObject as OlmMeasurement;
            UpdateJobCommentIfJobFile();

            FiberTypes fiberType = GetFiberTypeValue(olmMeasure);
            MeasurementThresholds = new MeasurementThresholdInformation().BuildThresholdInformation(olmMeasure, MeasurementWindowInfo.MeasurementId.DisplayValue + TestFile.FileName, MeasurementType, fiberType);
        }
       
        /// <summary>
        /// Both group fields must be built before FillMeasurementData, which stores them in
        /// MeasurementData. Later direction and summary updates replace them through the same keys.
        /// </summary>
        protected override void BuildMeasurementDataGroups()
        {
            identificationGroups = BuildIdentificationGroups(IsConfig);
            BuildSummaryInformationGroups();

            FillMeasurementData();
        }

        /// <summary>
        /// Builds the summary groups. isNotMeasurementFile is true for every file type except
        /// "iOLM", "iOLM BDR" and "JOB" (compared case-sensitively here). For measurement and job
        /// files, iCERT status comes from OlmBaseFileProcessing.IsICertMeasurement. For other files
        /// it comes from the IsIcertMeasurement property.
        /// </summary>
        private void BuildSummaryInformationGroups()
        {
            var olmMeasure = MeasurementReaderObject as OlmMeasurement;

            #region OTHERS PARAMETERS FOR SUMMARY INFORMATION CREATION

            var splitterConfiguration = string.Empty;

            var isMeasurementOrJobFile = TestFile.FileType == "iOLM" ||
                                         TestFile.FileType == "iOLM BDR" ||
                                         TestFile.FileType == "JOB";

            bool isNotMeasurementFile = !isMeasurementOrJobFile;

            // This local has the same name as the field, so the isIcertMeasurement field is not
            // changed by this method.
            bool isIcertMeasurement;
            if (!isNotMeasurementFile)
            {
                isIcertMeasurement = OlmBaseFileProcessing.IsICertMeasurement(this);
            }
            else
            {
                isIcertMeasurement = IsIcertMeasurement;
            }

            #endregion

            // An empty splitter configuration string is passed here. Only UpdateNumberOfCustoms
            // passes a non-empty value, namely the field caption.
            summaryInformation = new MeasurementSummaryInformation(this, olmMeasure, isNotMeasurementFile, isIcertMeasurement, splitterConfiguration, IsEmptyUnbalancedSplitterSequence);
            summaryGroups = new Groups(Resources.Summary, summaryInformation.GetSummaryGroups());
        }

        private void UpdateJobCommentIfJobFile()
        {
            if (JobFileDetails != null)
            {
                JobComments.GetTestFlowCommentFields(JobFileDetails, this);
            }
        }

        /// <summary>
        /// Runs the base status logic first, then copies the resulting verdict onto the job
        /// details, if any, so the job view shows the same pass/fail state.
        /// </summary>
        protected override void SetMeasurementStatus(MeasureState globalStatus)
        {
            base.SetMeasurementStatus(globalStatus);
            UpdateJobFileDetailsStatus(OtdrOlmStatusCalculation.GetVerdictFromMeasureState(globalStatus));
        }

        private void UpdateJobFileDetailsStatus(Verdict currentState)
        {
            if (JobFileDetails != null)
            {
                JobFileDetails.Verdict = currentState;
            }
        }

        /// <summary>
        /// Switches between standard and unbalanced splitter definitions without losing either.
        /// Standard: any DistributedTapTopology moves into UnbalancedSplitters, Topology is
        /// cleared, and the saved standard list (or an empty collection) becomes
        /// ExpectedLinkElements. Unbalanced: the current expected elements are copied into
        /// standardSplitters and cleared, and the stored topology is restored. When no topology is
        /// stored, IsEmptyUnbalancedSplitterSequence is flagged. PerformUnbalancedSplitterSync runs
        /// for any display value.
        /// </summary>
        private void UpdateSplitterType(Field field)
        {
            OlmMeasurement measurement = MeasurementReaderObject as OlmMeasurement;
            if (measurement == null)
            {
                return;
            }

            if (field.DisplayValue == CommonResources.StandardSplitterType)
            {
                DistributedTapTopology distributedTapTopology = measurement.Topology as DistributedTapTopology;
                if (distributedTapTopology != null)
                {
                    UnbalancedSplitters = distributedTapTopology;
                    measurement.Topology = null;
                }

                if (standardSplitters != null)
                {
                    measurement.ExpectedLinkElements = standardSplitters;
                }
                else
                {
                    measurement.ExpectedLinkElements = new LinkElementCollection();
                }               

                IsEmptyUnbalancedSplitterSequence = false;
            }
            else if (field.DisplayValue == CommonResources.UnbalancedSplitterType)
            {
                // The null-conditional Count makes a null collection count as empty. When there is
                // nothing to save, standardSplitters keeps whatever an earlier switch stored.
                if (measurement.ExpectedLinkElements?.Count > 0)
                {
                    standardSplitters = new LinkElementCollection();
                    foreach (var element in measurement.ExpectedLinkElements)
                    {
                        standardSplitters.Add(element);
                    }
                    measurement.ExpectedLinkElements.Clear();
                }
                
                if (UnbalancedSplitters != null)
                {
                    measurement.Topology = UnbalancedSplitters;
                    IsEmptyUnbalancedSplitterSequence = false;
                }
                else
                {
                    measurement.Topology = null;
                    IsEmptyUnbalancedSplitterSequence = true;
                }
            }           

            measurement.PerformUnbalancedSplitterSync();            
        }

        /// <summary>
        /// Entry point for edits from the UI. Job details are marked modified for every field
        /// except ApplicationThreshold, and the certification state is reset. Then, when the reader
        /// object is an OlmMeasurement, an if/else-if chain picks one handler. The first match
        /// wins, so caption checks placed earlier take priority over later name checks. A shared
        /// pass/fail and certification step follows for the names in
        /// skipUpdateThresholdsFlagFields. RevertFactorySettings is handled last, outside the
        /// OlmMeasurement check.
        /// </summary>
        public override void UpdateMeasurements(Field field)
        {
            base.UpdateMeasurements(field);

            if (JobFileDetails != null && !field.Name.Equals("ApplicationThreshold"))
            {
                JobFileDetails.IsModified = true;
            }

            CertificationApplied = new List<Field>();
            certificationFilterString = OlmBaseFileProcessing.InitCertificationFilterString();

            OlmMeasurement olmMeasure = MeasurementReaderObject as OlmMeasurement;
            if (olmMeasure != null)
            {
                // Matches any caption that contains the splitter-stage resource text. The expected
                // elements are rebuilt from the three stage fields first, and only then are the
                // thresholds and summary recomputed from them.
                if (field.Caption.Contains(Resources.Splitter_Ratio_Stage))
                {
                    UpdateSplitterStageRatio();
                    UpdateThresholds(olmMeasure);
                    UpdateSummaryInformation(olmMeasure);
                }
                else if (field.Name == "SplitterType") 
                {
                    // Splitter-type and 2xN changes rebuild all measurement data, because they
                    // change ExpectedLinkElements or Topology, which the summary and thresholds
                    // depend on.
                    UpdateSplitterType(field);
                    TestFile.IsModified = true;
                    BuildMeasurementData();
                } 
                else if (field.Name == "IsTwoByNSplitter")
                {
                    UpdateTwoByNSplitter((bool)field.Value);
                    TestFile.IsModified = true;
                    BuildMeasurementData();
                }
                else if (field.Name == "Custom Element")
                {
                    // After a custom element edit, the data is synced and then the named
                    // thresholds of every element kind (connector, splice, coupler, splitter and
                    // unbalanced splitter) are applied according to
                    // ApplyThresholdsOnElementsStatus.
                    olmMeasure.PerformDataSync();

                    olmMeasure.Thresholds.Otdr.ApplyAllNamedConnectorLoss(olmMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                    olmMeasure.Thresholds.Otdr.ApplyAllNamedReflectance(olmMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                    olmMeasure.Thresholds.Otdr.ApplyAllNamedSpliceLoss(olmMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                    olmMeasure.Thresholds.Otdr.ApplyAllNamedCouplerLoss(olmMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                    olmMeasure.Thresholds.Otdr.ApplyAllNamedCouplerReflectance(olmMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                    olmMeasure.Thresholds.Otdr.ApplyAllNamedSplitterLoss(olmMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                    olmMeasure.Thresholds.Otdr.ApplyAllNamedSplitterReflectance(olmMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                    olmMeasure.Thresholds.Otdr.ApplyAllNamedUnbalancedSplitterLoss(olmMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                    olmMeasure.Thresholds.Otdr.ApplyAllNamedUnbalancedSplitterReflectance(olmMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);

                    // With file thresholds in use, the whole snapshot is refreshed. Otherwise only
                    // five named collections (connector loss, reflectance, splice loss, coupler
                    // loss and coupler reflectance) are cloned into the snapshot entry with the
                    // exactly equal wavelength. The rest of the snapshot stays as loaded.
                    if (OlmProperties.CreateInstance().UseThresholdsFromFile)
                    {
                        OriginalThresholdsFromFile = (Thresholds)olmMeasure.Thresholds.Clone();
                    }
                    else
                    {
                        foreach (var basicNamedThreshold in olmMeasure.Thresholds.Otdr)
                        {
                            foreach (var basicFileThreshold in OriginalThresholdsFromFile.Otdr)
                            {
                                if (basicNamedThreshold.Wavelength == basicFileThreshold.Wavelength)
                                {
                                    basicFileThreshold.NamedConnectorLoss =
                                        basicNamedThreshold.NamedConnectorLoss.Clone() as
                                            NamedThresholdCollection;
                                    basicFileThreshold.NamedReflectance =
                                        basicNamedThreshold.NamedReflectance.Clone() as NamedThresholdCollection;
                                    basicFileThreshold.NamedSpliceLoss =
                                        basicNamedThreshold.NamedSpliceLoss.Clone() as NamedThresholdCollection;
                                    basicFileThreshold.NamedCouplerLoss =
                                        basicNamedThreshold.NamedCouplerLoss.Clone() as NamedThresholdCollection;
                                    basicFileThreshold.NamedCouplerReflectance =
                                        basicNamedThreshold.NamedCouplerReflectance.Clone() as NamedThresholdCollection;
                                }
                            }
                        }
                    }
                    UpdateThresholds(olmMeasure);
                }
                else if (field.Caption == BaseServiceRepository.CommonResourceManager.GetString("Auto_Increment") ||
                         field.Caption == BaseServiceRepository.CommonResourceManager.GetString("Start") ||
                         field.Caption == BaseServiceRepository.CommonResourceManager.GetString("Stop") ||
                         field.Caption == BaseServiceRepository.CommonResourceManager.GetString("Step"))
                {
                    // Changes to auto-increment, start, stop or step only rebuild the Identifiers
                    // group, passing 40 through to BuildCustomIdentifier unchanged. The early
                    // return skips the shared status step and the RevertFactorySettings check.
                    UpdateCustomIdentifiers(field);
                    MeasurementData[BaseServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[BaseServiceRepository.CommonResourceManager.GetString("Identifiers")] = CustomIdentifiers.BuildCustomIdentifier(olmMeasure, IsConfig, 40, Utilities.GetMeasurementIdByFileName(TestFile?.FileName,MeasurementWindowInfo?.MeasurementId?.Value));                    
                    return;
                }
                else if (field.Name == "DISTANCEUNIT")
                {
                    // A distance-unit change recomputes thresholds and the summary. The LinkLength
                    // cell is then copied from a freshly built plug-specific field collection, so
                    // it shows the new unit. This branch also returns early.
                    UpdateThresholds(olmMeasure);
                    if (OlmProperties.CreateInstance().UseThresholdsFromFile)
                    {
                        OriginalThresholdsFromFile = (Thresholds)olmMeasure.Thresholds.Clone();
                    }

                    UpdateSummaryInformation(olmMeasure);
                    MeasurementWindowInfo.PlugSpecificFields["LinkLength"].Value = BuildMeasurementWindowPlugSpecificFields()["LinkLength"].Value;
                    return;
                }
                else if (field.Name == "Comments")
                {
                    // A comment edit creates JobInformation when the measure has none, so the
                    // comment is never lost.
                    if (olmMeasure.JobInformation != null)
                    {
                        olmMeasure.JobInformation.Comment = field.DisplayValue;
                    }
                    else
                    {
                        olmMeasure.JobInformation = new JobInformation {Comment = field.DisplayValue};
                    }
                }
                else if (field.Name == "threshold")
                {
                    // A caption of exactly "threshold" means the fiber type is derived by
                    // GetFiberTypeValue. Any other caption must be a FiberTypes member name;
                    // Enum.Parse throws ArgumentException otherwise. This branch also refills
                    // MeasurementData and rebuilds the measurement window. Its name is in the
                    // shared list, so the global status and certification are then updated, but
                    // UpdateInfo is not.
                    MeasurementThresholds.Clear();
                    FiberTypes fiberType;

                    if (field.Caption == "threshold")
                    {
                        fiberType = GetFiberTypeValue(olmMeasure);
                    }
                    else
                    {
                        fiberType = (FiberTypes)Enum.Parse(typeof(FiberTypes), field.Caption);
                    }
                    
                    MeasurementThresholds = new MeasurementThresholdInformation().BuildThresholdInformation(olmMeasure, MeasurementWindowInfo.MeasurementId.DisplayValue + TestFile.FileName, MeasurementType, fiberType);

                    if (OlmProperties.CreateInstance().UseThresholdsFromFile)
                    {
                        OriginalThresholdsFromFile = (Thresholds)olmMeasure.Thresholds.Clone();
                    }

                    UpdateSummaryInformation(olmMeasure);
                    FillMeasurementData();
                    BuildMeasurementWindow(olmMeasure);
                }
                else if (field.Name == "thresholdFiberType")
                {
                    // Only the displayed threshold information is rebuilt, for the fiber type
                    // named by the caption. The measure's own thresholds stay as they are.
                    FiberTypes fiberType = (FiberTypes)Enum.Parse(typeof(FiberTypes), field.Caption);
                    MeasurementThresholds.Clear();
                    MeasurementThresholds = new MeasurementThresholdInformation().BuildThresholdInformation(olmMeasure, MeasurementWindowInfo.MeasurementId.DisplayValue + TestFile.FileName, MeasurementType, fiberType);
                }
                else if (field.Caption == "OnlyThresholdsFromConfig")
                {
                    // field.Value must be an OlmData. For each of its measures, thresholds with a
                    // name are replaced by the certified set returned for that name, while unnamed
                    // ones are kept. UpdateMeasurementThresholdFromConfig then writes into that
                    // measure's own Thresholds object, using this measurement's fiber type as the
                    // fallback.
                    foreach (var measurement in (field.Value as OlmData).OlmMeasures)
                    {
                        var initialThresholdsName = measurement;

                        var val = !string.IsNullOrEmpty(initialThresholdsName.Thresholds.Name) ? ThresholdsValidator.GetSelectedCertifiedThresholds(initialThresholdsName.Thresholds.Name) : measurement.Thresholds;
                        UpdateMeasurementThresholdFromConfig(measurement.Thresholds, val, measurement, GetFiberTypes(this, false));

                        // In runtime thresholds name to unchange
                        measurement.Thresholds.Name = initialThresholdsName.Thresholds.Name;
                    }
                }
                else if (field.Caption == "ConfigData")
                {
                    // Applies a configuration to this measure. Job files get their raw data loaded
                    // before and removed after. Custom elements and their thresholds are captured
                    // before the thresholds are overwritten, and restored after the named
                    // thresholds are reapplied. Each configuration measure in turn syncs and
                    // copies thresholds, custom IDs (non-job files only), Ior and Rbs, and the
                    // macrobend threshold with a fresh analysis. With several configuration
                    // measures, later ones overwrite what earlier ones set.
                    if (TestFile.FileType.Equals("JOB"))
                    {
                        PartialLoad.LoadRawData(JobFileDetails);
                    }
                    
                    var data = (OlmData)field.Value;
                    var lstCustomElements = OlmBaseFileProcessing.GetCustomELementAndItsThresholdItems(this);
                    MeasurementThresholds.Clear();
                    foreach (var measurement in data.OlmMeasures)
                    {
                        var configurationThresholds = measurement.Thresholds;
                        olmMeasure.PerformDataSync();
                        UpdateMeasurementThresholdFromConfig(olmMeasure.Thresholds, configurationThresholds, measurement, GetFiberTypes(this, false));

                        // This check ignores case, while the raw-data load and removal around it
                        // compare "JOB" case-sensitively.
                        if (!TestFile.FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Custom IDs are copied only when at least one entry in the
                            // configuration has a non-empty Name, so a configuration with only
                            // blank IDs leaves the measure's IDs unchanged.
                            if (measurement.CustomIDList.Where(c => !string.IsNullOrEmpty(c.Name)).Any())
                            {
                                olmMeasure.CustomIDList = (CustomIDCollection) measurement.CustomIDList.Clone();
                                olmMeasure.CustomIDConfigurationList = (CustomIDConfigurationCollection) measurement.CustomIDConfigurationList.Clone();
                            }
                        }
                        
                        UpdateMeasureBasedOnConfiguration(olmMeasure, measurement);
                        // The macrobend threshold is copied and the link re-analysed only when the
                        // measure is not a loopback extract. The analysis version is stamped in
                        // both cases.
                        if (!olmMeasure.LoopbackExtract)
                        {
                            olmMeasure.MacrobendDetectionThreshold = measurement.MacrobendDetectionThreshold;
                            new LinkAnalysis(olmMeasure).Analyse();
                        }
                        OtdrOlmSummaryInformation.SetAnalysisVersion(olmMeasure, BaseServiceRepository.FeatureController.ProductName, BaseServiceRepository.FeatureController.ApplicationVersionRegPath);
                        MeasurementReaderObject = olmMeasure;
                    }

                    olmMeasure.Thresholds.Otdr.ApplyAllNamedConnectorLoss(olmMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                    olmMeasure.Thresholds.Otdr.ApplyAllNamedReflectance(olmMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                    olmMeasure.Thresholds.Otdr.ApplyAllNamedSpliceLoss(olmMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                    olmMeasure.Thresholds.Otdr.ApplyAllNamedCouplerLoss(olmMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                    olmMeasure.Thresholds.Otdr.ApplyAllNamedCouplerReflectance(olmMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);

                    if (lstCustomElements.Count > 0)
                    {
                        OlmBaseFileProcessing.UpdateCustomElementThresholds(lstCustomElements, this);
                    }

                    if (OlmProperties.CreateInstance().UseThresholdsFromFile)
                    {
                        OriginalThresholdsFromFile = (Thresholds)olmMeasure.Thresholds.Clone();
                    }

                    BuildMeasurementData();
                    UpdateMatchingIdentifiers();

                    if (TestFile.FileType.Equals("JOB"))
                    {
                        PartialLoad.RemoveRawData(JobFileDetails);
                    }

                    TestFile.IsModified = true;
                }
                else if (field.Name == "Analyze")
                {
                    AnalyzeChange();
                }                
                else if (field.Name == "ApplicationThreshold")
                {
                    // ApplyDynamicThresholds adjusts the dynamic budget status.
                    // SetThresholdsData(true) then restores the file snapshot when
                    // UseThresholdsFromFile is on, or rebuilds the thresholds from application
                    // settings otherwise. BuildMeasurementData calls SetThresholdsData again
                    // without replacement, which leaves that result in place.
                    ApplyDynamicThresholds();
                    SetThresholdsData(true);
                    BuildMeasurementData();
                }
                else if ((field.Name == "IOR1550" && !OtdrOlmConversionHelper.IsMultiModeMeasurement(olmMeasure)) ||
                         (field.Name == "IOR1550" && MeasurementType == Resources.MeasurementTypeIOLM_Config))
                {
                    // An IOR1550 edit is applied to non-multimode measurements and to
                    // configuration measurements. A multimode measurement file matches no branch
                    // for this field.
                    UpdateTestSettingsIor1550(field);
                }
                else if ((field.Name == "IOR850" && OtdrOlmConversionHelper.IsMultiModeMeasurement(olmMeasure)) ||
                         (field.Name == "IOR850" && IsConfig))
                {
                    // The 850 counterparts apply to multimode measurements and to configuration
                    // files, so a configuration file accepts edits at both wavelengths.
                    UpdateTestSettingsIor850(field);
                }
                else if ((field.Name == "Backscatter1550" && !OtdrOlmConversionHelper.IsMultiModeMeasurement(olmMeasure)) ||
                         (field.Name == "Backscatter1550" && MeasurementType == Resources.MeasurementTypeIOLM_Config))
                {
                    UpdateTestSettingsBackScatter1550(field);
                }
                else if ((field.Name == "Backscatter850" && OtdrOlmConversionHelper.IsMultiModeMeasurement(olmMeasure)) ||
                         (field.Name == "Backscatter850" && IsConfig))
                {
                    UpdateTestSettingsBackScatter850(field);
                }
                else if (field.Name == "LaunchFiberLength")
                {
                    // Launch and receive fiber lengths re-analyse the link inside their own
                    // handlers. Both names are also in the shared list, so UpdateInfo and the
                    // pass/fail update run again afterwards.
                    UpdateTestSettingsLaunchFiberLength(field);
                    UpdateThresholds(olmMeasure);
                }
                else if (field.Name == "ReceiveFiberLength")
                {
                    UpdateTestSettingsReceiveFiberLength(field);
                    UpdateThresholds(olmMeasure);
                }   
                else if (field.Name.Equals("MacrobendDetectionThreshold"))
                {
                    UpdateMacroBendDetectionThreshold(field);
                }
                else if (field.Name == "SpanChange") 
                {
                    UpdateInfo();
                    UpdateThresholds(olmMeasure);
                }
                else if (field.Name == "FiberType")
                {
                    // UpdateValuesForFiberType already ends with UpdateInfo. Thresholds are then
                    // rebuilt from settings and recomputed, because the new fiber type can change
                    // which application thresholds apply.
                    UpdateValuesForFiberType(field);
                    SetThresholdsData();
                    UpdateThresholds(olmMeasure);
                }
                else if (field.Name == "ConfigThresholdsFiberType")
                {
                    // field.Value is read as a fiber-type string and turned into an enum by
                    // GetFiberTypeAsEnum. Only the displayed threshold information is rebuilt.
                    MeasurementThresholds = new MeasurementThresholdInformation().BuildThresholdInformation(olmMeasure, MeasurementWindowInfo.MeasurementId.DisplayValue + TestFile.FileName, MeasurementType, OlmBaseFileProcessing.GetFiberTypeAsEnum(field.Value.ToString()));
                } 
                else if (field.Name == "NumberOfConnections")
                {
                    UpdateValuesForNumberOfConnections(field);
                    UpdateThresholds(olmMeasure);
                }
                else if (field.Name == "NumberOfSplice")
                {
                    UpdateValuesForNumberOfSplices(field);
                    UpdateThresholds(olmMeasure);
                }
                else if (field.Name == "Direction")
                {
                    if (TestFile.Direction != MeasurementDirection.AB_BA_Bidir || TestFile.Direction != MeasurementDirection.AB_BA)
                    {
                        // UpdateDirection rewrites the direction of both the test file and this
                        // measurement, and refreshes the identification data that depends on it.
                        UpdateDirection(field);
                    }
                }
                else if (field.Name == "NumberOfCustom")
                {
                    UpdateNumberOfCustoms(field, olmMeasure);
                }
                else if (field.Name == "UnbalancedSplitters")
                {                    
                    UpdateMeasurementForUnbalanceSplitter(olmMeasure);
                }
                else if (field.Name == "iCert")
                {
                    // UpdateICert changes the threshold flags first, then the summary, data and
                    // thresholds are rebuilt. For configuration files IsIcertMeasurement now
                    // reflects the new supportIcert. For other files it still reads
                    // olmMeasure.IsiCERT, which UpdateICert does not change.
                    UpdateICert(field, olmMeasure);
                    UpdateSummaryInformation(olmMeasure);
                    FillMeasurementData();
                    UpdateThresholds(olmMeasure);
                    TestFile.IsModified = true;
                }
                else if (field.Name == "OptiMode")
                {
                    UpdateOptiMode(field, olmMeasure);
                    TestFile.IsModified = true;
                }
                else if (field.Name == "Save reduced iOLM data")
                {
                    // The text is compared with Resources.Yes, so any other display value means
                    // false. The measure and the file's modified flag change only when the value
                    // differs from the current ReducedData, so picking the same value again leaves
                    // the file clean.
                    var value = field.Value.ToString() == Resources.Yes;
                    if (((OlmMeasurement)MeasurementReaderObject).ReducedData != value)
                    {
                        if (MeasurementReaderObject != null)
                        {
                            var oMeasures = MeasurementReaderObject as OlmMeasurement;

                            if (oMeasures != null)
                            {
                                oMeasures.ReducedData = value;
                            }
                        }

                        TestFile.IsModified = true;
                    }
                }
                else if (field.Name == "Port")
                {
                    UpdatePort(field, olmMeasure);
                    BuildMeasurementData();
                    TestFile.IsModified = true;
                }
                else if (field.Name == "GroupUngroupOperation")
                {
                    UpdateGlobalPassFailStatus();
                }
                else if (field.Name == "AutomaticGroupingDistanceApplicability" ||
                         field.Name == "AutomaticGroupingDistance")
                {
                    // Grouping-distance edits apply only to unbalanced splitter measurements. The
                    // link is re-analysed only for non-configuration files, but UpdateInfo runs
                    // either way.
                    if (OlmBaseFileProcessing.IsUnbalancedSplitterMeasurement(this))
                    {
                        UpdateAutomaticGroupingDistance(field, IsConfig == false);
                    }
                }

                // Names in this list run a follow-up step after the chosen branch: global
                // pass/fail, usually UpdateInfo, and certification for threshold edits. Status,
                // NewElement, Delete and ChangeElementType have no branch above and only reach
                // this step. Identifier and distance-unit edits returned earlier and never get
                // here.
                var skipUpdateThresholdsFlagFields = new List<string>
                    {
                        "Status", "LaunchFiberLength", "ReceiveFiberLength", "Analyze",
                        "ConfigData", "threshold", "NewElement", "SpanChange",
                        "Delete", "Custom Element", "ApplicationThreshold",
                        "ChangeElementType", "FiberType", "NumberOfConnections",
                        "NumberOfSplice", "NumberOfCustom"
                    };

                if (field.Name == "ReceiveFiberLength" || skipUpdateThresholdsFlagFields.Contains(field.Name))
                {
                    UpdateGlobalPassFailStatus();

                    // NumberOfCustom and threshold are left out of this step. For
                    // ApplicationThreshold, UpdateInfo is called with false and sets
                    // TestFile.IsModified to false. Every other listed name sets it to true.
                    if (field.Name != "NumberOfCustom" && field.Name != "threshold")
                    {
                        UpdateInfo(field.Name.Equals("ApplicationThreshold") == false);
                    }

                    // Certification data is refreshed only after threshold edits. Configuration
                    // files also rebuild the certification view in measureWinOlmFields and update
                    // the file's filter list before UpdateCertificationInformation runs for this
                    // single measurement.
                    if ((field.Name == "ApplicationThreshold") || (field.Name == "threshold"))
                    {
                        List<IMeasurement> ims = new List<IMeasurement> { this };
                        if (IsConfig)
                        {
                            OlmBaseFileProcessing.AddCertificationView(measureWinOlmFields, this, CertificationApplied, certificationFilterString);
                            OlmBaseFileProcessing.AddOrRemoveCertificationFilterFromFileInfo(certificationFilterString, FilterInfo);
                        }
                        
                        OlmBaseFileProcessing.UpdateCertificationInformation(ims, false);
                    }
                }
            }

            // This check sits outside the OlmMeasurement test, so a reset request is handled even
            // when no OlmMeasurement is present.
            if (field.Name == "RevertFactorySettings")
            {
                UpdateTestSettingsToDefaultValues();
            }
        }

        /// <summary>
        /// Raw data is loaded before the change and removed in finally, even when analysis throws.
        /// field.Value is unboxed directly, so it must be a boxed bool for applicability and a
        /// boxed double for the distance; any other type throws InvalidCastException. The distance
        /// is converted from the application's distance unit to metres before it is stored.
        /// UpdateInfo always runs, and the re-analysis only when shouldAnalyze is true.
        /// </summary>
        private void UpdateAutomaticGroupingDistance(Field field, bool shouldAnalyze = true)
        {            
            var partialLoad = TestFile as IPartialLoad;
            try
            {
                partialLoad?.LoadRawData(true);
                var olmMeasurement = MeasurementReaderObject as OlmMeasurement;
                if (olmMeasurement != null)
                {
                    switch (field.Name)
                    {
                        case "AutomaticGroupingDistanceApplicability":
                            AutomaticGroupingDistance.UpdateAutomaticGroupingDistanceApplicability(olmMeasurement, (bool)field.Value);
                            break;
                        case "AutomaticGroupingDistance":
                            var distanceInMetres = OtdrOlmConversionHelper.TransformValueToMeters((double)field.Value, BaseServiceRepository.ApplicationSetting.DistanceUnit);
                            AutomaticGroupingDistance.UpdateAutomaticGroupingDistanceValue(olmMeasurement, distanceInMetres);
                            break;
                    }
                    if (shouldAnalyze)
                    {
                        new LinkAnalysis(olmMeasurement).Analyse();
                        OtdrOlmSummaryInformation.SetAnalysisVersion(olmMeasurement, 
                            BaseServiceRepository.FeatureController.ProductName, BaseServiceRepository.FeatureController.ApplicationVersionRegPath);
                    }
                }
                UpdateInfo();
            }
            finally
            {
                partialLoad?.RemoveRawData();
            }
        }

        /// <summary>
        /// Resets grouping to not applicable and the value to 5, the same argument slot that the
        /// edit path fills with metres. The link is then re-analysed and the version stamped, with
        /// raw data loaded around the work and removed in finally.
        /// </summary>
        private void SetAutomaticGroupingDistanceToDefault()
        {
            var partialLoad = TestFile as IPartialLoad;
            try
            {
                partialLoad?.LoadRawData(true);
                
                if (MeasurementReaderObject is OlmMeasurement olmMeasurement)
                {                    
                    AutomaticGroupingDistance.UpdateAutomaticGroupingDistanceApplicability(olmMeasurement, false);
                    AutomaticGroupingDistance.UpdateAutomaticGroupingDistanceValue(olmMeasurement, 5d);

                    new LinkAnalysis(olmMeasurement).Analyse();
                    OtdrOlmSummaryInformation.SetAnalysisVersion(olmMeasurement, BaseServiceRepository.FeatureController.ProductName, BaseServiceRepository.FeatureController.ApplicationVersionRegPath);
                }

                UpdateInfo();
            }
            finally
            {
                partialLoad?.RemoveRawData();
            }
        }

        /// <summary>
        /// For configuration measures the type is MultiMode when WavelengthsUsed contains exactly
        /// 8.5e-7 or 1.3e-06, and SingleMode in every other case, including null wavelengths.
        /// Example: the Multimode port sets {8.5e-7, 1.3e-6} and gives MultiMode; {1.31e-6,
        /// 1.55e-6} gives SingleMode. Non-configuration measures, or a null measure, use
        /// GetFiberTypes instead.
        /// </summary>
        private FiberTypes GetFiberTypeValue(OlmMeasurement olmMeasure)
        {
            FiberTypes fiberType = FiberTypes.SingleMode;

            if (IsConfig && olmMeasure != null)
            {
                if (olmMeasure.WavelengthsUsed != null)
                {
                    if (olmMeasure.WavelengthsUsed.Any(item => item.Equals(8.5e-7) || item.Equals(1.3e-06)))
                    {
                        fiberType = FiberTypes.MultiMode;
                    }
                }
                else if (olmMeasure.FiberTypes == FiberTypes.UseTopologyToDefineFiberType)
                {
                    fiberType = FiberTypes.SingleMode;
                }
            }
            else
            {
                fiberType = GetFiberTypes(this, false);
            }
            return fiberType;
        }
        /// <summary>
        /// Unbalanced splitter measurements reset only the grouping distance, and only when raw
        /// data is present; Ior and backscatter are left as they are. Other measures take the fiber
        /// code from FiberInformation (configuration files) or from the first characteristic of the
        /// first OtdrParameters, and reset Ior and backscatter for it. The macrobend threshold is
        /// reset to 0.5 only when raw data is present.
        /// </summary>
        private void UpdateTestSettingsToDefaultValues()
        {
            if (OlmBaseFileProcessing.IsUnbalancedSplitterMeasurement(this))
            {
                if (OlmBaseFileProcessing.IsRawDataPresentInFile() == false)
                {
                    return;
                }
                
                SetAutomaticGroupingDistanceToDefault();
                return;
            }

            var olmMeasure = MeasurementReaderObject as OlmMeasurement;
            if (olmMeasure != null)
            {
                if (IsConfig)
                {
                    var fiberCode = olmMeasure.FiberInformation.Code;
                    GetBackScatterIorValue(fiberCode);
                }
                else
                {
                    var fiberCode = ((OtdrParameters)olmMeasure.OtdrParameters[0].Clone()).PhysicalFiberCharacteristics[0].FiberCode;
                    GetBackScatterIorValue(fiberCode);
                }
            }

            if (!OlmBaseFileProcessing.IsRawDataPresentInFile())
            {
                return;
            }

            Field fldMacrobendDetectionThreshold = new Field("MacrobendDetectionThreshold", 0.5);
            UpdateMacroBendDetectionThreshold(fldMacrobendDetectionThreshold);
        }

        /// <summary>
        /// Chooses values by fiber code. MultiMode50 and MultiMode62_5 always set the 850 Ior to
        /// 1.49. When raw data exists, they also set the 850 backscatter to -66.3 (50) or -63.1
        /// (62.5). Every other code sets the 1550 backscatter to -81.87 when raw data exists, and
        /// always sets the 1550 Ior to 1.468325. Each call goes through the usual update path,
        /// which re-analyses and refreshes the display.
        /// </summary>
        private void GetBackScatterIorValue(FiberCode fiberCode)
        {
            if (fiberCode.Equals(FiberCode.MultiMode50) || fiberCode.Equals(FiberCode.MultiMode62_5))
            {
                Field fldIor = new Field("IOR", 1.49);
                UpdateTestSettingsIor850(fldIor);
                if (OlmBaseFileProcessing.IsRawDataPresentInFile())
                {
                    Field fldBackScatterIor;
                    if (fiberCode.Equals(FiberCode.MultiMode50))
                    {
                        fldBackScatterIor = new Field("Backscatter", -66.3);
                        UpdateTestSettingsBackScatter850(fldBackScatterIor);
                    }
                    else
                    {
                        fldBackScatterIor = new Field("Backscatter", -63.1);
                        UpdateTestSettingsBackScatter850(fldBackScatterIor);
                    }
                }
            }

            else
            {
                if (OlmBaseFileProcessing.IsRawDataPresentInFile())
                {
                    Field fldBackScatter = new Field("Backscatter", -81.87);
                    UpdateTestSettingsBackScatter1550(fldBackScatter);
                }

                Field fldIor = new Field("IOR", 1.4683250000000);
                UpdateTestSettingsIor1550(fldIor);
            }
        }

        #region METHODS NEEDED IN ORDER TO SUPPORT THE CONFIGURATION CONVERSION

        /// <summary>
        /// Copies Ior, Rbs and FiberCode from a configuration measure. The first path runs when the
        /// measure has OtdrParameters and the configuration's first entry has characteristics. It
        /// updates the measure's entries in place and calls ChangeIor and ChangeRbs on each updated
        /// entry. The other path leaves the measure's entries alone and pushes the configuration
        /// values through newly built 1.55e-06 and 8.5e-07 parameter objects instead.
        /// </summary>
        private static void UpdateMeasureBasedOnConfiguration(OlmMeasurement olmMeasure, OlmMeasurement configurationMeasure)
        {
            if ((olmMeasure.OtdrParameters != null) && ((configurationMeasure.OtdrParameters.Count > 0)
                && (configurationMeasure.OtdrParameters.FirstOrDefault()?.PhysicalFiberCharacteristics.Count > 0)))
            {
                var storageOtdrParams = new LinkAnalysis(olmMeasure);
                foreach (var item in olmMeasure.OtdrParameters)
                {
                    // Single-mode entries always take the first characteristic of the
                    // configuration's 1.55e-06 entry. All other entries take values from its
                    // 8.5e-07 entry.
                    if (WavelengthHelper.IsSingleMode(item.Wavelength))
                    {
                        var itemWavelength = configurationMeasure.OtdrParameters.FindByWavelength(1.55e-06);

                        if (itemWavelength != null)
                        {
                            item.PhysicalFiberCharacteristics[0].Ior = itemWavelength.PhysicalFiberCharacteristics[0].Ior;
                            item.PhysicalFiberCharacteristics[0].Rbs = itemWavelength.PhysicalFiberCharacteristics[0].Rbs;
                            item.PhysicalFiberCharacteristics[0].FiberCode = itemWavelength.PhysicalFiberCharacteristics[0].FiberCode;
                            storageOtdrParams.ChangeIor(item);
                            storageOtdrParams.ChangeRbs(item);
                        }
                    }
                    else
                    {
                        var itemWavelength = configurationMeasure.OtdrParameters.FindByWavelength(8.5e-07);

                        if (itemWavelength != null)
                        {
                            // Characteristics are matched by FiberCode. Example: the measure's
                            // 8.5e-07 entry holds MultiMode50 and MultiMode62_5, and the
                            // configuration holds only MultiMode50. Then only the 50
                            // characteristic is updated and the 62.5 one keeps its values.
                            // ChangeIor and ChangeRbs still run for the whole entry.
                            foreach (var physicalFiberCharacteristic in item.PhysicalFiberCharacteristics)
                            {
                                var physicalChar =
                                    itemWavelength.PhysicalFiberCharacteristics.FirstOrDefault(
                                        a => a.FiberCode == physicalFiberCharacteristic.FiberCode);
                                if (physicalChar != null)
                                {
                                    physicalFiberCharacteristic.Ior = physicalChar.Ior;
                                    physicalFiberCharacteristic.Rbs = physicalChar.Rbs;
                                    physicalFiberCharacteristic.FiberCode = physicalChar.FiberCode;
                                }
                            }

                            storageOtdrParams.ChangeIor(item);
                            storageOtdrParams.ChangeRbs(item);
                        }
                        
                    }
                }
            }
            else
            {
                // Each object carries one empty characteristic that is filled from the
                // configuration. The same object is reused for every measure entry of its mode, so
                // the last matching entry decides what is pushed.
                OtdrParameters sorageModeOtdrParameters1550 = new OtdrParameters { Wavelength = 1.55e-06 };
                sorageModeOtdrParameters1550.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics());

                OtdrParameters sorageModeOtdrParameters850 = new OtdrParameters { Wavelength = 8.5e-07 };
                sorageModeOtdrParameters850.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics());
                var storageOtdrParams = new LinkAnalysis(olmMeasure);
                if (olmMeasure.OtdrParameters != null)
                {
                    foreach (var item in olmMeasure.OtdrParameters)
                    {
                        if (WavelengthHelper.IsSingleMode(item.Wavelength))
                        {
                            var itemWavelength = configurationMeasure.OtdrParameters.FindByWavelength(1.55e-06);

                            if (itemWavelength != null)
                            {
                                sorageModeOtdrParameters1550.PhysicalFiberCharacteristics[0].Ior = itemWavelength.PhysicalFiberCharacteristics[0].Ior;
                                sorageModeOtdrParameters1550.PhysicalFiberCharacteristics[0].Rbs = itemWavelength.PhysicalFiberCharacteristics[0].Rbs;
                                sorageModeOtdrParameters1550.PhysicalFiberCharacteristics[0].FiberCode = itemWavelength.PhysicalFiberCharacteristics[0].FiberCode;
                                storageOtdrParams.ChangeIor(sorageModeOtdrParameters1550);
                                storageOtdrParams.ChangeRbs(sorageModeOtdrParameters1550);
                            }
                        }
                        else
                        {
                            var itemWavelength = configurationMeasure.OtdrParameters.FindByWavelength(8.5e-07);

                            if (itemWavelength != null)
                            {
                                sorageModeOtdrParameters850.PhysicalFiberCharacteristics[0].Ior = itemWavelength.PhysicalFiberCharacteristics[0].Ior;
                                sorageModeOtdrParameters850.PhysicalFiberCharacteristics[0].Rbs = itemWavelength.PhysicalFiberCharacteristics[0].Rbs;
                                sorageModeOtdrParameters850.PhysicalFiberCharacteristics[0].FiberCode = itemWavelength.PhysicalFiberCharacteristics[0].FiberCode;
                                storageOtdrParams.ChangeIor(sorageModeOtdrParameters850);
                                storageOtdrParams.ChangeRbs(sorageModeOtdrParameters850);
                            }
                        }
                    }

                }

            }
        }

        #endregion



        /// <summary>
        /// Yes enables iCERT: the expected elements are cleared, and the first Otdr threshold's
        /// dynamic budget is either switched on or created as applicable when missing. Both cases
        /// index Otdr[0], so at least one Otdr threshold is required. Any other value disables the
        /// dynamic budget, empties Names, sets the fiber type to UseTopologyToDefineFiberType and
        /// makes sure fixed link loss is on.
        /// </summary>
        private void UpdateICert(Field field, OlmMeasurement olmMeasure)
        {
            if (field.DisplayValue == Resources.Yes)
            {
                supportIcert = true;
                olmMeasure.ExpectedLinkElements = new LinkElementCollection();               

                if (olmMeasure.Thresholds.Otdr[0].DynamicLossBudget != null)
                {
                    olmMeasure.Thresholds.Otdr.DynamicBudgetLossStatus = true;
                }

                else
                {
                    olmMeasure.Thresholds.Otdr[0].DynamicLossBudget = new ThresholdValue()
                    {
                        Applicable = true
                    };
                }
            }
            else
            {
                olmMeasure.Thresholds.Otdr.DynamicBudgetLossStatus = false;
                olmMeasure.Thresholds.Names = new string[] { };
                olmMeasure.FiberTypes = FiberTypes.UseTopologyToDefineFiberType;

                if (olmMeasure.Thresholds.Otdr.FixedLinkLossStatus == false)
                {
                    olmMeasure.Thresholds.Otdr.FixedLinkLossStatus = true;
                }

                supportIcert = false;
            }
        }

        /// <summary>
        /// Maps the port text to the wavelengths used. LiveFiberTesting is set only for Singlemode
        /// (false) and the two SM Live choices (true); Multimode and Unspecified leave it
        /// unchanged. Unspecified sets WavelengthsUsed to null, which GetFiberTypeValue treats as
        /// SingleMode and which makes CreateApplicationThreshold return early. Unknown port text
        /// changes nothing.
        /// </summary>
        private static void UpdatePort(Field field, OlmMeasurement olmMeasure)
        {
            var port = field.Value.ToString();

            switch (port)
            {
                case "Singlemode":
                    olmMeasure.LiveFiberTesting = false;
                    olmMeasure.WavelengthsUsed = new double[] {1.31e-6, 1.550e-6};
                    break;
                case "Multimode":
                    olmMeasure.WavelengthsUsed = new double[] {8.5e-7, 1.3e-6};
                    break;
                case "SM Live":
                    olmMeasure.LiveFiberTesting = true;
                    olmMeasure.WavelengthsUsed = new double[] {1.625e-06};
                    break;
                case "Singlemode + SM Live":
                    olmMeasure.LiveFiberTesting = true;
                    olmMeasure.WavelengthsUsed = new double[] {1.31e-6, 1.550e-6, 1.625e-6};
                    break;
                case "Unspecified":
                    olmMeasure.WavelengthsUsed = null;
                    break;
            }
        }

        /// <summary>
        /// Sets the sequence and measurement type strings that match the selected mode, then calls
        /// the matching OlmAnalysis check on the measure. Its return value is not used. SFP-Safe
        /// Troubleshooting uses the PON last-mile check, Fast Medium Range calls no check, None
        /// clears both strings, and unmatched text changes nothing.
        /// </summary>
        private static void UpdateOptiMode(Field field, OlmMeasurement olmMeasure)
        {
            if (field.DisplayValue == iOLM.Properties.Resources.ShortLinkCloseEvent)
            {
                olmMeasure.SequenceType = "ShortSpanHiResRRHStep";
                olmMeasure.MeasurementType = "Short Link Close Events";
                OlmAnalysis.IsShortLinkCloseEventsMeasurement(olmMeasure);
            }
            else if (field.DisplayValue == iOLM.Properties.Resources.PONLastMile)
            {
                olmMeasure.SequenceType = "PonLastMileStep";
                olmMeasure.MeasurementType = "PON Last Mile Certification";
                OlmAnalysis.IsPonLastMileMeasurement(olmMeasure);
            }
            else if (field.DisplayValue == iOLM.Properties.Resources.FastShortLink)
            {
                olmMeasure.SequenceType = "FastShortLinkStep";
                olmMeasure.MeasurementType = "Fast Short Link";
                OlmAnalysis.IsFastShortLinkMeasurement(olmMeasure);
            }
            else if (field.DisplayValue == iOLM.Properties.Resources.SFP_Safe_Troubleshooting)
            {
                olmMeasure.SequenceType = "SfpSafeMode";
                olmMeasure.MeasurementType = "SFP-Safe Troubleshooting";
                OlmAnalysis.IsPonLastMileMeasurement(olmMeasure);
            }
            else if (field.DisplayValue == iOLM.Properties.Resources.FastMediumRange)
            {
                olmMeasure.SequenceType = "Fast Medium Range";
                olmMeasure.MeasurementType = "Fast Medium Range";
            }
            else if (field.DisplayValue == iOLM.Properties.Resources.None)
            {
                olmMeasure.SequenceType = string.Empty;
                olmMeasure.MeasurementType = string.Empty;
            }
        }

        /// <summary>
        /// The previous summary groups are cleared before the new summary object is built.
        /// Measurement and job files (JOB compared case-insensitively) pass false as the
        /// not-a-measurement-file flag, and all other files pass true. The result replaces the
        /// Summary entry in MeasurementData.
        /// </summary>
        internal void UpdateSummaryInformation(OlmMeasurement olmMeasure)
        {
            summaryInformation.GetSummaryGroups().Clear();

            if (TestFile.FileType == "iOLM" || TestFile.FileType == "iOLM BDR" || TestFile.FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase))
            {
                summaryInformation = new MeasurementSummaryInformation(this, olmMeasure, false, IsIcertMeasurement, string.Empty, IsEmptyUnbalancedSplitterSequence);
            }
            else
            {
                summaryInformation = new MeasurementSummaryInformation(this, olmMeasure, true, IsIcertMeasurement, string.Empty, IsEmptyUnbalancedSplitterSequence);
            }

            summaryGroups = new Groups(Resources.Summary, summaryInformation.GetSummaryGroups());
            MeasurementData[Resources.Summary] = summaryGroups;
        }

        /// <summary>
        /// Syncs the unbalanced splitter data, then rebuilds thresholds and the summary. The
        /// summary is always built with the not-a-measurement-file flag set to true, whatever the
        /// file type. The file is marked modified.
        /// </summary>
        private void UpdateMeasurementForUnbalanceSplitter(OlmMeasurement olmMeasurement)
        {            
            olmMeasurement.PerformUnbalancedSplitterSync();
            
            summaryInformation.GetSummaryGroups().Clear();

            FiberTypes fiberType;
            // Configuration measures whose fiber type is left to the topology are treated as
            // SingleMode. Every other case uses GetFiberTypes. UpdateThresholds and
            // UpdateNumberOfCustoms use the same rule.
            if (IsConfig && olmMeasurement.FiberTypes == FiberTypes.UseTopologyToDefineFiberType)
            {
                fiberType = FiberTypes.SingleMode;
            }
            else
            {
                //any action on the UI could change the FiberTypes field even for config file, this needs to be determined
                fiberType = GetFiberTypes(this, false);
            }
            

            MeasurementThresholds = new MeasurementThresholdInformation().BuildThresholdInformation(olmMeasurement, MeasurementWindowInfo.MeasurementId.DisplayValue + TestFile.FileName, MeasurementType, fiberType);
            summaryInformation = new MeasurementSummaryInformation(this, olmMeasurement, true, IsIcertMeasurement, string.Empty, IsEmptyUnbalancedSplitterSequence);
            summaryGroups = new Groups(Resources.Summary, summaryInformation.GetSummaryGroups());

            MeasurementData[Resources.Summary] = summaryGroups;

            TestFile.IsModified = true;
        }

        /// <summary>
        /// Update Macro bend detection threshold value.
        /// </summary>
        /// <param name="field"></param>
        private void UpdateMacroBendDetectionThreshold(Field field)
        {
            OlmMeasurement olmMeasure = MeasurementReaderObject as OlmMeasurement;

            if (TestFile.FileType.Equals("JOB"))
            {
                if (olmMeasure != null)
                {
                    olmMeasure.MacrobendDetectionThreshold = Convert.ToDouble(field.DisplayValue);
                    new LinkAnalysis(olmMeasure).Analyse();
                    OtdrOlmSummaryInformation.SetAnalysisVersion(olmMeasure, BaseServiceRepository.FeatureController.ProductName, BaseServiceRepository.FeatureController.ApplicationVersionRegPath);
                }
                UpdateInfo();
            }
            else
            {
                var partialLoad = TestFile as IPartialLoad;
                try
                {
                    partialLoad?.LoadRawData(true);
                    if (olmMeasure != null)
                    {
                        olmMeasure.MacrobendDetectionThreshold = Convert.ToDouble(field.DisplayValue);
                        var analysis = new LinkAnalysis(olmMeasure);
                        if (!analysis.Measurement.LoopbackExtract)
                        {
                            analysis.Analyse();
                            OtdrOlmSummaryInformation.SetAnalysisVersion(olmMeasure, BaseServiceRepository.FeatureController.ProductName, BaseServiceRepository.FeatureController.ApplicationVersionRegPath);
                        }
                    }
                    UpdateInfo();
                }
                catch
                {
                }
                finally
                {
                    partialLoad?.RemoveRawData();
                }
            }
        }

        /// <summary>
        /// Recomputes MeasurementThresholds, the displayed threshold information, without changing
        /// olmMeasure.Thresholds.
        /// </summary>
        private void UpdateThresholds(OlmMeasurement olmMeasure)
        {
            FiberTypes fiberType;
            if (IsConfig && olmMeasure.FiberTypes == FiberTypes.UseTopologyToDefineFiberType)
            {
                fiberType = FiberTypes.SingleMode;
            }
            else
            {
                //any action on the UI could change the FiberTypes field even for config file, this needs to be determined
                fiberType = GetFiberTypes(this, false);
            }
            
            MeasurementThresholds = new MeasurementThresholdInformation().BuildThresholdInformation(olmMeasure, MeasurementWindowInfo.MeasurementId.DisplayValue + TestFile.FileName, MeasurementType, fiberType);
        }

        /// <summary>
        /// Exactly one custom element, the one whose Name equals the caption, gets the parsed
        /// count, and all others are set to 0. Example: elements A and B, caption "B", value "3"
        /// give A=0 and B=3. int.Parse throws FormatException for non-integer text. The summary
        /// then receives the caption as its splitter configuration argument.
        /// </summary>
        private void UpdateNumberOfCustoms(Field field, OlmMeasurement olmMeasure)
        {
            // Set to 0 the maximum link loss element count for all
            foreach (var item in olmMeasure.CustomElements)
            {
                item.NumberUsedForMaximumLinkLoss = (field.Caption == item.Name) ?
                    int.Parse(field.DisplayValue) : 0;
            }

            FiberTypes fiberType;
            if (IsConfig && olmMeasure.FiberTypes == FiberTypes.UseTopologyToDefineFiberType)
            {
                fiberType = FiberTypes.SingleMode;
            }
            else
            {
                //any action on the UI could change the FiberTypes field even for config file, this needs to be determined
                fiberType = GetFiberTypes(this, false);
            }

            MeasurementThresholds = new MeasurementThresholdInformation().BuildThresholdInformation(olmMeasure, MeasurementWindowInfo.MeasurementId.DisplayValue + TestFile.FileName, MeasurementType, fiberType);

            TestFile.IsModified = true;
            // The LinkAnalysis is built only to reach its Measurement for the summary. No analysis
            // is run here.
            LinkAnalysis analysis = new LinkAnalysis((OlmMeasurement)MeasurementReaderObject);

            #region OTHERS PARAMETERS FOR SUMMARY INFORMATION CREATION

            var isMeasurementOrJobFile = TestFile.FileType == "iOLM" ||
                                         TestFile.FileType == "iOLM BDR" ||
                                         TestFile.FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase);

            #endregion

            // Measurement and job files always pass false for the empty unbalanced-sequence flag.
            // Other files pass the stored flag.
            if (isMeasurementOrJobFile)
                summaryInformation = new MeasurementSummaryInformation(this, analysis.Measurement, false, IsIcertMeasurement, field.Caption, false);
            else
                summaryInformation = new MeasurementSummaryInformation(this, analysis.Measurement, true, IsIcertMeasurement, field.Caption, IsEmptyUnbalancedSplitterSequence);

            summaryGroups = new Groups(Resources.Summary, summaryInformation.GetSummaryGroups());
            MeasurementData[Resources.Summary] = summaryGroups;

            var linkLengthField = GetLinkLengthField();
            MeasurementWindowInfo.PlugSpecificFields["LinkLength"].Value = linkLengthField.DisplayValue;
            MeasurementWindowInfo.PlugSpecificFields["LinkLength"].SetVerdict(linkLengthField.Verdict);

            OtdrOlmSummaryInformation.UpdateLossAndOrl(MeasurementWindowInfo.PlugSpecificFields, olmMeasure,
                PlugSpecificFilterString);

            // Optional window columns are refreshed once for each threshold standard name, or once
            // with an empty name when there are none. UpdateInfo and BuildMeasurementWindow use
            // the same pattern.
            if (olmMeasure.Thresholds.Names.Length != 0)
            {
                foreach (var name in olmMeasure.Thresholds.Names)
                {
                    OlmBaseFileProcessing.UpdateMeasurementWindowOptionalColumnsValue(this, name, olmMeasure.LinkElements);
                }
            }
            else
            {
                OlmBaseFileProcessing.UpdateMeasurementWindowOptionalColumnsValue(this, string.Empty, olmMeasure.LinkElements);
            }
        }

        /// <summary>
        /// Does nothing while file thresholds are in use. Otherwise, the dynamic budget status
        /// follows the ApplyDynamicThresholds setting, but only when custom thresholds are applied,
        /// the measurement is iCERT and the reader object is an OlmMeasurement. Reading
        /// IsIcertMeasurement also refreshes its cached flag.
        /// </summary>
        private void ApplyDynamicThresholds()
        {
            if (OlmProperties.CreateInstance().UseThresholdsFromFile)
            {
                return;
            }

            var olmMeasure = MeasurementReaderObject as OlmMeasurement;
            if (OlmProperties.CreateInstance().ApplyCustomThresholds && IsIcertMeasurement && olmMeasure != null)
            {
                olmMeasure.Thresholds.Otdr.DynamicBudgetLossStatus = OlmProperties.CreateInstance().ApplyDynamicThresholds;
            }
        }

        /// <summary>
        /// Handles only FiberSize, and only for "iOLM" files or configuration-type files.
        /// Configuration files adjust the trace characteristics and then the configuration core
        /// size; iOLM files update the first parameter set. The window is then rebuilt from
        /// measure, which must be an OlmMeasurement or the cast throws.
        /// </summary>
        public void UpdateMeasurements(Field field, bool updateSetting, IMeasure measure)
        {
            if (field.Name == "FiberSize")
            {
                if (TestFile.FileType == "iOLM" ||
                    TestFile.FileType == Resources.MeasurementTypeIOLM_Config)
                {
                    TestFile.IsModified = true;
                    if (TestFile.FileType == Resources.MeasurementTypeIOLM_Config)
                    {
                        UpdateFiberSizeToTrace(field.Value.ToString(), updateSetting, measure);
                        UpdateFiberCoreSizeValuesForMmConfigFile(field, updateSetting);
                    }
                    else
                    {
                        UpdateFiberCoreSizeValues(field, updateSetting);
                    }

                    BuildMeasurementWindow((OlmMeasurement)measure);
                }
            }
        }

        /// <summary>
        /// Works on a clone of the first OtdrParameters. "50 µm" and "62.5 µm" pick the multimode
        /// codes, and any other text leaves the default FiberCode. With updateSetting, the clone
        /// with a new first characteristic goes through ChangeOtdrParameters. Otherwise only
        /// FiberCode is written onto the measure's own first characteristic. UpdateInfo always
        /// follows.
        /// </summary>
        private void UpdateFiberCoreSizeValues(Field field, bool updateSetting)
        {
            OlmMeasurement olmMeasure = MeasurementReaderObject as OlmMeasurement;

            if (olmMeasure != null)
            {
                OtdrParameters olmOtdrParameters = (OtdrParameters)olmMeasure.OtdrParameters[0].Clone();
                FiberCode fiberCode = new FiberCode();

                if (field.Value.ToString() == "50 µm")
                {
                    fiberCode = FiberCode.MultiMode50;
                }
                else if (field.Value.ToString() == "62.5 µm")
                {
                    fiberCode = FiberCode.MultiMode62_5;
                }

                LinkAnalysis analysis = new LinkAnalysis(olmMeasure);
                olmOtdrParameters.PhysicalFiberCharacteristics[0] = new PhysicalFiberCharacteristics(olmOtdrParameters.Wavelength, fiberCode);

                if (updateSetting)
                {
                    analysis.ChangeOtdrParameters(olmOtdrParameters);
                }
                else
                {
                    analysis.Measurement.OtdrParameters[0].PhysicalFiberCharacteristics[0].FiberCode = fiberCode;
                }
                UpdateInfo();
            }
        }

        /// <summary>
        /// The assignment inside the condition moves otdrParameters to each entry in turn, so after
        /// the loop it refers to the last entry, and that is what ChangeOtdrParameters receives. On
        /// 8.5e-7 entries, 50 µm writes index 0 and 62.5 µm writes index 1. On other entries, 9 µm
        /// writes index 0. Example: entries [1.55e-06, 8.5e-07] with "50 µm" give
        /// FiberInformation.Code MultiMode50.
        /// </summary>
        private void UpdateFiberCoreSizeValuesForMmConfigFile(Field field, bool updateSetting)
        {
            OlmMeasurement olmMeasure = MeasurementReaderObject as OlmMeasurement;

            if (olmMeasure != null)
            {
                OtdrParameters otdrParameters = olmMeasure.OtdrParameters[0];
                var fiberCode = new FiberCode();

                foreach (var item in olmMeasure.OtdrParameters)
                {
                    if ((otdrParameters = item).Wavelength == (8.5e-7))
                    {
                        if (field.Value.ToString() == "50 µm")
                        {
                            fiberCode = FiberCode.MultiMode50;
                            otdrParameters.PhysicalFiberCharacteristics[0].FiberCode = fiberCode;
                        }
                        else if (field.Value.ToString() == "62.5 µm")
                        {
                            fiberCode = FiberCode.MultiMode62_5;
                            // Index 1 has to exist. In the config path of the public overload,
                            // UpdateFiberSizeToTrace runs first and adds a second characteristic
                            // when there is at most one.
                            otdrParameters.PhysicalFiberCharacteristics[1].FiberCode = fiberCode;
                        }
                    }
                    else if (field.Value.ToString() == "9 µm")
                    {
                        fiberCode = FiberCode.SingleMode;
                        otdrParameters.PhysicalFiberCharacteristics[0].FiberCode = fiberCode;
                    }
                }

                if (updateSetting)
                {
                    LinkAnalysis analysis = new LinkAnalysis(olmMeasure);
                    analysis.ChangeOtdrParameters(otdrParameters);
                }

                // FiberInformation.Code takes the last code assigned in the loop, or the default
                // FiberCode when no entry matched the selected size.
                olmMeasure.FiberInformation.Code = fiberCode;
            }
            UpdateInfo();
        }

        /// <summary>
        /// The updateSetting flag arrives here as resetToDefault. When it is set, the matching
        /// characteristic is replaced with a new one built for that wavelength before FiberCode is
        /// written. Wavelengths are matched by multiplying by 10^9 and comparing exactly with 1550
        /// or 850. 62.5 µm uses index 1 of the 850 entry and appends a characteristic when there is
        /// at most one.
        /// </summary>
        private void UpdateFiberSizeToTrace(string fiberSizeValue, bool resetToDefault, IMeasure measure)
        {
            if (measure is OlmMeasurement olmMeasure)
            {
                foreach (var otdrParameter in olmMeasure.OtdrParameters)
                {
                    switch (fiberSizeValue)
                    {
                        case "9 µm":
                            if (otdrParameter.Wavelength * Math.Pow(10, 9) == 1550)
                            {
                                if (resetToDefault)
                                {
                                    otdrParameter.PhysicalFiberCharacteristics[0] =
                                        new PhysicalFiberCharacteristics(otdrParameter.Wavelength, FiberCode.SingleMode)
                                        {
                                            FiberCode = FiberCode.SingleMode
                                        };
                                }

                                otdrParameter.PhysicalFiberCharacteristics[0].FiberCode = FiberCode.SingleMode;
                            }

                            break;
                        case "50 µm":
                            if (otdrParameter.Wavelength * Math.Pow(10, 9) == 850)
                            {
                                if (resetToDefault)
                                {
                                    otdrParameter.PhysicalFiberCharacteristics[0] =
                                        new PhysicalFiberCharacteristics(otdrParameter.Wavelength, FiberCode.MultiMode50)
                                        {
                                            FiberCode = FiberCode.MultiMode50
                                        };
                                }
                                otdrParameter.PhysicalFiberCharacteristics[0].FiberCode = FiberCode.MultiMode50;
                            }

                            break;
                        case "62.5 µm":
                            if (otdrParameter.Wavelength * Math.Pow(10, 9) == 850)
                            {
                                if (otdrParameter.PhysicalFiberCharacteristics.Count <= 1)
                                {
                                    otdrParameter.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics());
                                }
                                if (resetToDefault)
                                {
                                    otdrParameter.PhysicalFiberCharacteristics[1] =
                                        new PhysicalFiberCharacteristics(otdrParameter.Wavelength,
                                            FiberCode.MultiMode62_5)
                                        {
                                            FiberCode = FiberCode.MultiMode62_5
                                        };
                                }

                                otdrParameter.PhysicalFiberCharacteristics[1].FiberCode = FiberCode.MultiMode62_5;

                            }

                            break;
                    }

                }

            }
        }
        /// <summary>
        /// Shared refresh after an edit. It sets TestFile.IsModified to the argument (true by
        /// default), recomputes thresholds and the summary, copies link length and its verdict into
        /// the window, updates loss and ORL cells, and refreshes the optional columns. IsConfig is
        /// passed as the summary's not-a-measurement-file flag. The reader object is cast directly,
        /// so it must be an OlmMeasurement.
        /// </summary>
        private void UpdateInfo(bool isModified = true)
        {
            TestFile.IsModified = isModified;
            OlmMeasurement olmMeasure = (OlmMeasurement)MeasurementReaderObject;

            UpdateThresholds(olmMeasure);
            summaryInformation = new MeasurementSummaryInformation(this, olmMeasure, IsConfig, IsIcertMeasurement, string.Empty, IsEmptyUnbalancedSplitterSequence);
            summaryGroups = new Groups(Resources.Summary, summaryInformation.GetSummaryGroups());

            MeasurementData[Resources.Summary] = summaryGroups;

            var linkLengthField = GetLinkLengthField();
            MeasurementWindowInfo.PlugSpecificFields["LinkLength"].Value = linkLengthField.DisplayValue;
            MeasurementWindowInfo.PlugSpecificFields["LinkLength"].SetVerdict(linkLengthField.Verdict);

            OtdrOlmSummaryInformation.UpdateLossAndOrl(MeasurementWindowInfo.PlugSpecificFields, olmMeasure,
                PlugSpecificFilterString);

            if (olmMeasure.Thresholds.Names.Length != 0)
            {
                foreach (var name in olmMeasure.Thresholds.Names)
                {
                    OlmBaseFileProcessing.UpdateMeasurementWindowOptionalColumnsValue(this, name, olmMeasure.LinkElements);
                }
            }
            else
            {
                OlmBaseFileProcessing.UpdateMeasurementWindowOptionalColumnsValue(this, string.Empty, olmMeasure.LinkElements);
            }
        }

        /// <summary>
        /// field.Value must be a boxed MeasurementDirection. The direction is written to both the
        /// file and this measurement, but the text cells change only for AB and BA. The
        /// identification groups are then rebuilt so that unit model and serial number for
        /// locations A and B can be copied into the four window cells. Those group and field keys
        /// must exist.
        /// </summary>
        private void UpdateDirection(Field field)
        {
            TestFile.Direction = (MeasurementDirection)field.Value;
            Direction = (MeasurementDirection)field.Value;

            if (Direction == MeasurementDirection.AB)
            {
                MeasurementWindowInfo.Direction.Value = "A->B";
                TestFile.FileWindowInfo.Direction.Value = "A->B";
            }
            else if (Direction == MeasurementDirection.BA)
            {
                MeasurementWindowInfo.Direction.Value = "B->A";
                TestFile.FileWindowInfo.Direction.Value = "B->A";
            }

            var groups = OtdrOlmMeasurementIdentificationInformation.BuildIdentificationGroups(MeasurementReaderObject as OlmMeasurement, TestFile?.FileName, 
                MeasurementWindowInfo?.MeasurementId?.Value, Direction, BaseServiceRepository.ReportSettings, IsConfig, false);
            identificationGroups = new Groups(CommonResources.Identification, groups);

            FillMeasurementData();

            MeasurementWindowInfo.PlugSpecificFields["A_B_MODEL"].Value =
                MeasurementData[CommonResources.Identification].GroupsList[CommonResources.LocationA].Fields["Unit model"].DisplayValue;
            MeasurementWindowInfo.PlugSpecificFields["A_B_SERIAL_NUMBER"].Value =
                MeasurementData[CommonResources.Identification].GroupsList[CommonResources.LocationA].Fields["Unit Serial Number"].DisplayValue;
            MeasurementWindowInfo.PlugSpecificFields["B_A_MODEL"].Value =
                MeasurementData[CommonResources.Identification].GroupsList[CommonResources.LocationB].Fields["Unit model"].DisplayValue;
            MeasurementWindowInfo.PlugSpecificFields["B_A_SERIAL_NUMBER"].Value =
                MeasurementData[CommonResources.Identification].GroupsList[CommonResources.LocationB].Fields["Unit Serial Number"].DisplayValue;
        }

        /// <summary>
        /// With a non-empty list, the flag goes on the last element, which is stage 1 in the order
        /// that UpdateSplitterStageRatio builds. With an empty list, an element carrying the flag
        /// is added only when the flag is true. A null list is left unchanged. The first
        /// AdditionalContent field always mirrors the value, because UpdateSplitterStageRatio reads
        /// it back.
        /// </summary>
        private void UpdateTwoByNSplitter(bool applyTwoByNSplitter)
        {
            LinkElementCollection expectedElements = ((OlmMeasurement)MeasurementReaderObject).ExpectedLinkElements;

            if ((expectedElements != null) && (expectedElements.Count > 0))
            {
                expectedElements[expectedElements.Count - 1].TwoByNSplitter = applyTwoByNSplitter;
            }
            else if (((expectedElements != null) && (expectedElements.Count == 0)) & applyTwoByNSplitter)
            {
                LinkElement element = new LinkElement
                {
                    TwoByNSplitter = true
                };
                expectedElements.Add(element);
            }
            MeasurementData[Resources.Summary].GroupsList["AdditionalContent"].Fields[0].Value = applyTwoByNSplitter;
        }

        /// <summary>
        /// Copies the enable flags and cloned link-length limits from the configuration. When
        /// TestConfigurationConverter needs an update, the fiber type comes from
        /// GetFiberTypeForNone, or from measurementFiberTypes when that gives None or topology, and
        /// the helper assigns the thresholds. Otherwise each measurement Otdr threshold is replaced
        /// by a clone of every configuration threshold that has the same formatted wavelength, the
        /// same resolved fiber type and the same FiberCode. When several match, the last one wins.
        /// </summary>
        private void UpdateMeasurementThresholdFromConfig(Thresholds measurementThresholds, Thresholds configThresholds, OlmMeasurement measurement, FiberTypes measurementFiberTypes)
        {
            measurementThresholds.Enabled = configThresholds.Enabled;
            measurementThresholds.Otdr.DynamicBudgetLossStatus = configThresholds.Otdr.DynamicBudgetLossStatus;
            measurementThresholds.Otdr.FixedLinkLossStatus = configThresholds.Otdr.FixedLinkLossStatus;
            measurementThresholds.Otdr.ApplyThresholdsOnElementsStatus = configThresholds.Otdr.ApplyThresholdsOnElementsStatus;

            measurementThresholds.MaximumLinkLength = (ThresholdValue)configThresholds.MaximumLinkLength.Clone();
            measurementThresholds.MinimumLinkLength = (ThresholdValue)configThresholds.MinimumLinkLength.Clone();

            if (TestConfigurationConverter.UpdateRequired(measurement))
            {
                //chose from confguration
                FiberTypes fibertype = GetFiberTypeForNone(measurement, false);
                if (fibertype == FiberTypes.None || fibertype == FiberTypes.UseTopologyToDefineFiberType)
                {
                    fibertype = measurementFiberTypes;
                }

                AppThresholdHelperClass.CreateInstance()
                .AssignAppThresholdToConfig1(measurementThresholds, configThresholds, fibertype,
                    measurement.WavelengthsUsed);
            }
            else
            {
                if (configThresholds.Otdr != null && configThresholds.Otdr.Count > 0 && measurementThresholds.Otdr != null && measurementThresholds.Otdr.Count > 0)
                {
                    for (int i = 0; i < measurementThresholds.Otdr.Count; i++)
                    {
                        // The fiber type is resolved in steps: the threshold's own type, then the
                        // passed type, then single or multi mode from the wavelength. Example: a
                        // single-mode threshold typed None, with None passed in, resolves to
                        // SingleMode and can only match SingleMode configuration thresholds.
                        FiberTypes fibertype = ((BasicThreshold)measurementThresholds.Otdr[i]).FiberTypes;
                        if (fibertype == FiberTypes.None || fibertype == FiberTypes.UseTopologyToDefineFiberType)
                        {
                            fibertype = measurementFiberTypes;
                        }

                        if (fibertype == FiberTypes.None || fibertype == FiberTypes.UseTopologyToDefineFiberType)
                        {
                            fibertype = WavelengthHelper.IsSingleMode(((OtdrThreshold)measurementThresholds.Otdr[i]).Wavelength)
                                ? FiberTypes.SingleMode
                                : FiberTypes.MultiMode;
                        }

                        for (int j = 0; j < configThresholds.Otdr.Count; j++)
                        {
                            if (OtdrFormatter.CurrentFormatter.FormatWavelength(((OtdrThreshold)measurementThresholds.Otdr[i]).Wavelength) == OtdrFormatter.CurrentFormatter.FormatWavelength(((OtdrThreshold)configThresholds.Otdr[j]).Wavelength)
                                && fibertype == ((BasicThreshold)configThresholds.Otdr[j]).FiberTypes && ((BasicThreshold)measurementThresholds.Otdr[i]).FiberCode == ((BasicThreshold)configThresholds.Otdr[j]).FiberCode)
                            {
                                measurementThresholds.Otdr[i] = (BasicThreshold)((OtdrThreshold)configThresholds.Otdr[j]).Clone();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds ExpectedLinkElements from the three stage fields of the Summary "Link
        /// Defintion" group. A stage counts only when every earlier stage is set, and the list is
        /// stored deepest stage first. Example: stage1 "1:4", stage2 "1:8", stage3 None give [ratio
        /// 8, ratio 4]. When stage1 is None the list is empty, which replaces any earlier
        /// splitters. Only stage 1 carries the 2xN flag.
        /// </summary>
        private void UpdateSplitterStageRatio()
        {
            OlmMeasurement olmMeasure = (OlmMeasurement)MeasurementReaderObject;
            LinkElementCollection expectedLinkElements = new LinkElementCollection();
            Field stage1 = MeasurementData[Resources.Summary].GroupsList["Link Defintion"].Fields["Splitter ratio stage1"];
            Field stage2 = MeasurementData[Resources.Summary].GroupsList["Link Defintion"].Fields["Splitter ratio stage2"];
            Field stage3 = MeasurementData[Resources.Summary].GroupsList["Link Defintion"].Fields["Splitter ratio stage3"];

            if (stage1.DisplayValue != Resources.None)
            {
                LinkElement stage1Element = new LinkElement
                {
                    Type = LinkElementType.Splitter,
                    SplitterRatio = GetRatio(stage1),
                    TwoByNSplitter = (bool)MeasurementData[Resources.Summary].GroupsList["AdditionalContent"].Fields[0].Value
                };

                if (stage2.DisplayValue != Resources.None)
                {
                    LinkElement stage2Element = new LinkElement();
                    stage2Element.Type = LinkElementType.Splitter;
                    stage2Element.SplitterRatio = GetRatio(stage2);

                    if (stage3.DisplayValue != Resources.None)
                    {
                        LinkElement stage3Element = new LinkElement();
                        stage3Element.Type = LinkElementType.Splitter;
                        stage3Element.SplitterRatio = GetRatio(stage3);

                        expectedLinkElements.Add(stage3Element);
                        expectedLinkElements.Add(stage2Element);
                        expectedLinkElements.Add(stage1Element);
                    }
                    else
                    {
                        expectedLinkElements.Add(stage2Element);
                        expectedLinkElements.Add(stage1Element);
                    }
                }
                else
                {
                    expectedLinkElements.Add(stage1Element);
                }
            }
            
            olmMeasure.ExpectedLinkElements = expectedLinkElements;
        }

        /// <summary>
        /// For the stage-1 field while the 2xN flag is on, "2:" is removed; otherwise "1:" is
        /// removed, unless the text equals entry 7 of SplitterRatiosWithUnknownAndNone. A failed
        /// TryParse leaves 0. Example: "1:32" gives 32. With 2xN on, stage1 "2:16" gives 16, but
        /// stage1 "1:32" gives 0.
        /// </summary>
        private int GetRatio(Field field)
        {
            int ratio = 0;
 
            if (field.Name == "Splitter ratio stage" + 1 && (bool)MeasurementData[Resources.Summary].GroupsList["AdditionalContent"].Fields[0].Value)
            {
                int.TryParse(field.DisplayValue.Replace("2:", string.Empty).Trim(), out ratio);
            }
            else if (field.DisplayValue != OlmConstants.SplitterRatiosWithUnknownAndNone[7])
            {
                int.TryParse(field.DisplayValue.Replace("1:", string.Empty).Trim(), out ratio);
            }
            
            return ratio;
        }

        /// <summary>
        /// The identifier key is the field name with every "Identifiers" substring removed.
        /// CustomIdentifiers.UpdateIdentifier then writes the field into the measure under that
        /// key.
        /// </summary>
        private void UpdateCustomIdentifiers(Field field)
        {
            string name = field.Name;
            name = name.Replace("Identifiers", string.Empty);
           
            OlmMeasurement olmMeasurement = (OlmMeasurement)MeasurementReaderObject;
            CustomIdentifiers.UpdateIdentifier(field, name, olmMeasurement);
        }

        /// <summary>
        /// The first call adds identification and then summary, in that order. Later calls replace
        /// both by key, which assumes both keys were added earlier. Replacing keeps groups added by
        /// other code in their place.
        /// </summary>
        private void FillMeasurementData()
        {
            if (MeasurementData.Count > 0)
            {
                MeasurementData[CommonResources.Identification] = identificationGroups;
                MeasurementData[Resources.Summary] = summaryGroups;
            }
            else
            {
                MeasurementData.Add(identificationGroups);
                MeasurementData.Add(summaryGroups);
            }
        }

        /// <summary>
        /// Job files load raw data through PartialLoad and remove it on success and in the catch,
        /// where the exception is rethrown. Other files use OlmFile with try/finally. When the file
        /// is not an OlmFile, the analysis still runs without loading. Each path re-analyses,
        /// stamps the analysis version and calls UpdateInfo.
        /// </summary>
        private void AnalyzeChange()
        {
            OlmMeasurement olmMeasure = MeasurementReaderObject as OlmMeasurement;

            if (TestFile is BaseJobFile)
            {
                try
                {
                    PartialLoad.LoadRawData(JobFileDetails);

                    LinkAnalysis analysis = new LinkAnalysis(olmMeasure);
                    analysis.Analyse();
                    OtdrOlmSummaryInformation.SetAnalysisVersion(olmMeasure, BaseServiceRepository.FeatureController.ProductName, BaseServiceRepository.FeatureController.ApplicationVersionRegPath);
                    UpdateInfo();

                    PartialLoad.RemoveRawData(JobFileDetails);
                }
                catch (Exception)
                {
                    PartialLoad.RemoveRawData(JobFileDetails);
                    throw;
                }
            }
            else
            {
                var file = TestFile as OlmFile;
                try
                {
                    file?.LoadRawData(true);

                    LinkAnalysis analysis = new LinkAnalysis(olmMeasure);
                    analysis.Analyse();
                    OtdrOlmSummaryInformation.SetAnalysisVersion(olmMeasure, BaseServiceRepository.FeatureController.ProductName, BaseServiceRepository.FeatureController.ApplicationVersionRegPath);
                    UpdateInfo();
                }
                finally
                {
                    file?.RemoveRawData();
                }               
            }
        }

        private void UpdateTestSettingsIor850(Field field)
        {
            OtdrParameters otdrParams = new OtdrParameters
            {
                Wavelength = 8.5e-07
            };
            UpdateValuesForIor(field, otdrParams);
        }

        private void UpdateTestSettingsIor1550(Field field)
        {
            OtdrParameters otdrParams = new OtdrParameters();
            otdrParams.Wavelength = 1.55e-06;
            UpdateValuesForIor(field, otdrParams);
        }

        /// <summary>
        /// Sets Ior for the parameter set of one wavelength. Configuration measures edit the
        /// matching entry in place. Index 0 is used at 1550, for a default or SingleMode fiber
        /// code, or for MultiMode50 at 850; anything else, such as MultiMode62_5 at 850, uses index
        /// 1. The entry's characteristics list then replaces the one in otdrParams. Other measures
        /// put the value into the single empty characteristic. ChangeIor, the version stamp and
        /// UpdateInfo follow.
        /// </summary>
        private void UpdateValuesForIor(Field field, OtdrParameters otdrParams)
        {
            OlmMeasurement olmMeasure = MeasurementReaderObject as OlmMeasurement;
            otdrParams.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics());

            if (IsConfig)
            {
                if (olmMeasure != null)
                {
                    foreach (var item in olmMeasure.OtdrParameters)
                    {
                        if (item.PhysicalFiberCharacteristics.Count > 0)
                        {
                            if (otdrParams.Wavelength == item.Wavelength)
                            {                                
                                // Example: a configuration file with FiberInformation.Code
                                // MultiMode62_5 and an IOR850 edit fails all four tests, so the
                                // value goes to index 1, which must exist.
                                if ((item.Wavelength * Math.Pow(10, 9)) == 1550 || olmMeasure.FiberInformation.Code == default(FiberCode)
                                    || olmMeasure.FiberInformation.Code == FiberCode.SingleMode
                                    || (olmMeasure.FiberInformation.Code == FiberCode.MultiMode50 && (item.Wavelength * Math.Pow(10, 9)) == 850))
                                {
                                    item.PhysicalFiberCharacteristics[0].Ior = Convert.ToDouble(field.Value);
                                }
                                else
                                {
                                    item.PhysicalFiberCharacteristics[1].Ior = Convert.ToDouble(field.Value);
                                }                               
                                otdrParams.PhysicalFiberCharacteristics = item.PhysicalFiberCharacteristics;
                            }
                        }
                    }
                }
            }
            else
            {
                otdrParams.PhysicalFiberCharacteristics[0].Ior = Convert.ToDouble(field.Value);
            }
            LinkAnalysis analysis = new LinkAnalysis(olmMeasure);
            analysis.ChangeIor(otdrParams);
            OtdrOlmSummaryInformation.SetAnalysisVersion(olmMeasure, BaseServiceRepository.FeatureController.ProductName, BaseServiceRepository.FeatureController.ApplicationVersionRegPath);
            UpdateInfo();
        }

        private void UpdateTestSettingsBackScatter1550(Field field)
        {
            OtdrParameters otdrParams = new OtdrParameters
            {
                Wavelength = 1.55e-06
            };
            UpdateValuesForBackScatter(field, otdrParams);
        }

        /// <summary>
        /// Works like the Ior update but for Rbs. On configuration measures, index 0 is used at
        /// 1550, for MultiMode50 at 850, or when the fiber code is default; other cases at 850 use
        /// index 1. ChangeRbs applies the result, then the version is stamped and UpdateInfo runs.
        /// </summary>
        private void UpdateValuesForBackScatter(Field field, OtdrParameters otdrParams)
        {
            OlmMeasurement olmMeasure = MeasurementReaderObject as OlmMeasurement;
            otdrParams.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics());

            if (IsConfig)
            {
                if (olmMeasure != null)
                {
                    foreach (var item in olmMeasure.OtdrParameters)
                    {
                        if (item.PhysicalFiberCharacteristics.Count > 0)
                        {
                            if (otdrParams.Wavelength == item.Wavelength)
                            {
                                if (((item.Wavelength * Math.Pow(10, 9)) == 1550) || ((item.Wavelength * Math.Pow(10, 9)) == 850 && olmMeasure.FiberInformation.Code == FiberCode.MultiMode50) || (olmMeasure.FiberInformation.Code == default(FiberCode)))
                                {
                                    item.PhysicalFiberCharacteristics[0].Rbs = Convert.ToDouble(field.Value);
                                }

                                else
                                {
                                    item.PhysicalFiberCharacteristics[1].Rbs = Convert.ToDouble(field.Value);
                                }
                                otdrParams.PhysicalFiberCharacteristics = item.PhysicalFiberCharacteristics;
                            }
                        }
                    }
                }
            }
            else
            {
                otdrParams.PhysicalFiberCharacteristics[0].Rbs = Convert.ToDouble(field.Value);
            }

            LinkAnalysis analysis = new LinkAnalysis(olmMeasure);
            analysis.ChangeRbs(otdrParams);
            OtdrOlmSummaryInformation.SetAnalysisVersion(olmMeasure, BaseServiceRepository.FeatureController.ProductName, BaseServiceRepository.FeatureController.ApplicationVersionRegPath);
            UpdateInfo();
        }

        private void UpdateTestSettingsBackScatter850(Field field)
        {
            OtdrParameters otdrParams = new OtdrParameters
            {
                Wavelength = 8.5e-07
            };
            UpdateValuesForBackScatter(field, otdrParams);
        }

        /// <summary>
        /// field.Value is read in the application distance unit and converted to metres. Files that
        /// support partial load change the launch length except for "iOLM BDR" files, which only
        /// get the version stamp. Job files without partial load use PartialLoad on the job
        /// details. Raw data is removed in finally on both paths. Other files skip straight to
        /// UpdateInfo.
        /// </summary>
        private void UpdateTestSettingsLaunchFiberLength(Field field)
        {
            OlmMeasurement olmMeasure = MeasurementReaderObject as OlmMeasurement;
            var partialLoad = TestFile as IPartialLoad;

            if (partialLoad != null)
            {
                try
                {
                    partialLoad.LoadRawData(true);

                    LinkAnalysis analysis = new LinkAnalysis(olmMeasure);
                    Double distanceInMeters = OtdrOlmConversionHelper.TransformValueToMeters(Convert.ToDouble(field.Value), BaseServiceRepository.ApplicationSetting.DistanceUnit);
                    if (TestFile.FileType != "iOLM BDR")
                    {
                           analysis.ChangeLaunchFiberLength(distanceInMeters);
                    }
                    
                    OtdrOlmSummaryInformation.SetAnalysisVersion(olmMeasure, BaseServiceRepository.FeatureController.ProductName, BaseServiceRepository.FeatureController.ApplicationVersionRegPath);
                }
                finally
                {
                    partialLoad.RemoveRawData();
                }
            }
            else if (TestFile is BaseJobFile && JobFileDetails != null)
            {
                try
                {
                    PartialLoad.LoadRawData(JobFileDetails);

                    LinkAnalysis analysis = new LinkAnalysis(olmMeasure);
                    Double distanceInMeters = OtdrOlmConversionHelper.TransformValueToMeters(Convert.ToDouble(field.Value), BaseServiceRepository.ApplicationSetting.DistanceUnit);
                    OtdrOlmSummaryInformation.SetAnalysisVersion(olmMeasure, BaseServiceRepository.FeatureController.ProductName, BaseServiceRepository.FeatureController.ApplicationVersionRegPath);
                    analysis.ChangeLaunchFiberLength(distanceInMeters);
                }
                finally
                {
                    PartialLoad.RemoveRawData(JobFileDetails);
                }
            }
            UpdateInfo();
        }

        /// <summary>
        /// Follows the same file-type paths as the launch length. BDR files keep their receive
        /// length, and raw data is removed in finally.
        /// </summary>
        private void UpdateTestSettingsReceiveFiberLength(Field field)
        {
            OlmMeasurement olmMeasure = MeasurementReaderObject as OlmMeasurement;
            var partialLoad = TestFile as IPartialLoad;

            if (partialLoad != null)
            {
                try
                {
                    partialLoad.LoadRawData(true);
                    LinkAnalysis analysis = new LinkAnalysis(olmMeasure);
                    Double distanceInMeters = OtdrOlmConversionHelper.TransformValueToMeters(Convert.ToDouble(field.Value), BaseServiceRepository.ApplicationSetting.DistanceUnit);
                    if (TestFile.FileType != "iOLM BDR")
                    {
                        analysis.ChangeReceiveFiberLength(distanceInMeters);
                    }
                    OtdrOlmSummaryInformation.SetAnalysisVersion(olmMeasure, BaseServiceRepository.FeatureController.ProductName, BaseServiceRepository.FeatureController.ApplicationVersionRegPath);
                }
                finally
                {
                    partialLoad.RemoveRawData();
                }
            }
            else if (TestFile is BaseJobFile && JobFileDetails != null)
            {
                try
                {
                    PartialLoad.LoadRawData(JobFileDetails);
                    LinkAnalysis analysis = new LinkAnalysis(olmMeasure);
                    Double distanceInMeters = OtdrOlmConversionHelper.TransformValueToMeters(Convert.ToDouble(field.Value), BaseServiceRepository.ApplicationSetting.DistanceUnit);
                    OtdrOlmSummaryInformation.SetAnalysisVersion(olmMeasure, BaseServiceRepository.FeatureController.ProductName, BaseServiceRepository.FeatureController.ApplicationVersionRegPath);
                    analysis.ChangeReceiveFiberLength(distanceInMeters);
                }
                finally
                {
                    PartialLoad.RemoveRawData(JobFileDetails);
                }
            }
            UpdateInfo();
        }

        /// <summary>
        /// Matching identifiers come from the Identifiers group of the Identification data. When
        /// the matching service is null, MatchingInfo becomes null. The file-level Identifiers cell
        /// is written only when the file has plug-specific fields, and it uses the file's first
        /// measurement rather than this one.
        /// </summary>
        public override void UpdateMatchingIdentifiers()
        {
            if (MatchingInfo != null)
            {
                MatchingInfo.Clear();
            }

            Group olmSummary = MeasurementData[CommonResources.Identification].GroupsList[CommonResources.Identifiers];
            FieldCollection identifiersSource = BaseServiceRepository.MatchingService?.GetMeasurementMatchingIdentifiers(olmSummary.Fields, true);
            MatchingInfo = identifiersSource;
            MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(this);
            FieldCollection plugSpecificFields = TestFile.FileWindowInfo?.PlugSpecificFields;

            if (plugSpecificFields != null && plugSpecificFields.Count > 0)
            {
                TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(TestFile.Measurements[0]);
            }
        }

        /// <summary>
        /// Called to set up filter lists. It fills the plug-specific list and resets the
        /// certification list and filters, which UpdateMeasurements also resets on every edit.
        /// </summary>
        protected override void InitMeasurementSpecificFilterString()
        {
            InitOlmFilterString();
            CertificationApplied = new List<Field>();
            certificationFilterString = OlmBaseFileProcessing.InitCertificationFilterString();
        }

        /// <summary>
        /// CWDM and DWDM traces get fixed type strings. Other traces use the base result unless the
        /// measure is multimode and not a configuration; then the Summary FiberSize text is
        /// appended, for example "iOLM (50 µm)". That path needs the Test Settings group and the
        /// FiberSize field to exist.
        /// </summary>
        protected override string GetMeasurementType(OlmMeasurement olmMeasurement)
        {
            switch (olmMeasurement.OtdrTraceType)
            {
                case OtdrTraceType.Cwdm:
                    return "iOLM-CWDM";
                case OtdrTraceType.Dwdm:
                    return "iOLM-DWDM";
                default:
                    if (!OtdrOlmConversionHelper.IsMultiModeMeasurement(olmMeasurement) || IsConfig)
                    {
                        return base.GetMeasurementType(olmMeasurement);
                    }
                    return MeasurementType + " (" + MeasurementData[Resources.Summary].GroupsList["Test Settings"].Fields["FiberSize"].DisplayValue + ")";
            }
        }

        /// <summary>
        /// Configuration files report the creation time of the file on disk as their test date and
        /// time, since they carry no measurement time.
        /// </summary>
        protected override DateTime GetMeasurementTestDateTime(OlmMeasurement olmMeasurement)
        {
            if (IsConfig)
            {
                FileInfo tempFile = new FileInfo(TestFile.FileName);
                return tempFile.CreationTime;
            }

            return base.GetMeasurementTestDateTime(olmMeasurement);
        }

        /// <summary>
        /// After the base window, non-configuration files get certification view columns and
        /// filters. Every file gets an FTTx cell holding false, matching the "FTTx" filter entry,
        /// followed by the extra columns and the optional columns per threshold name.
        /// </summary>
        protected override void BuildMeasurementWindow(OlmMeasurement olmMeasurement)
        {
            base.BuildMeasurementWindow(olmMeasurement);

            if (!IsConfig)
            {
                OlmBaseFileProcessing.AddCertificationView(MeasurementWindowInfo.PlugSpecificFields, this, CertificationApplied, certificationFilterString);
                OlmBaseFileProcessing.AddOrRemoveCertificationFilterFromFileInfo(certificationFilterString, FilterInfo);
            }

            var measurementField = new Field("FTTx", "FTTx", false);
            MeasurementWindowInfo.PlugSpecificFields.Add(measurementField);

            OlmBaseFileProcessing.BuildOtherColumnsForMeasurementWindow(this);
            if (olmMeasurement.Thresholds.Names.Length != 0)
            {
                foreach (var name in olmMeasurement.Thresholds.Names)
                {
                    OlmBaseFileProcessing.UpdateMeasurementWindowOptionalColumnsValue(this, name, olmMeasurement.LinkElements);
                }
            }
            else
            {
                OlmBaseFileProcessing.UpdateMeasurementWindowOptionalColumnsValue(this, string.Empty, olmMeasurement.LinkElements);
            }
        }
        /// <summary>
        /// Adds the filter names in a fixed order. "FTTx" is a literal so that it matches the field
        /// name added in BuildMeasurementWindow.
        /// </summary>
        private void InitOlmFilterString()
        {
            PlugSpecificFilterString.Add(CommonResources.Status);
            PlugSpecificFilterString.Add("FTTx");
            PlugSpecificFilterString.Add(CommonResources.Identifiers);
            PlugSpecificFilterString.Add(CommonResources.Type);
            PlugSpecificFilterString.Add(CommonResources.DWDMChannelName);
            PlugSpecificFilterString.Add(CommonResources.Direction);
            PlugSpecificFilterString.Add(iOLM.Properties.Resources.LinkLength);
            PlugSpecificFilterString.Add(Resources.ConfigurationName);
            PlugSpecificFilterString.Add(CommonResources.TestDateTime);
            PlugSpecificFilterString.Add(CommonResources.FileName);
            PlugSpecificFilterString.Add(CommonResources.ConfigurationCertificationName);
            PlugSpecificFilterString.Add(CommonResources.ElementsCount);
            PlugSpecificFilterString.Add(CommonResources.MinSpliceLoss);
            PlugSpecificFilterString.Add(CommonResources.MaxSpliceLoss);
            PlugSpecificFilterString.Add(CommonResources.MinConnectorLoss);
            PlugSpecificFilterString.Add(CommonResources.MaxConnectorLoss);
            PlugSpecificFilterString.Add(CommonResources.MinConnectorReflectance);
            PlugSpecificFilterString.Add(CommonResources.MaxConnectorReflectance);
            PlugSpecificFilterString.Add(CommonResources.MinSplitterLoss);
            PlugSpecificFilterString.Add(CommonResources.MaxSplitterLoss);
            PlugSpecificFilterString.Add(CommonResources.MinSplitterReflectance);
            PlugSpecificFilterString.Add(CommonResources.MaxSplitterReflectance);
        }

        /// <summary>
        /// The OLM filter list is registered under its resource key before the base adds its own
        /// filters.
        /// </summary>
        protected override void BuildFilterString()
        {
            FilterInfo.Add(Resources.MeasurmentOlm, PlugSpecificFilterString);
            base.BuildFilterString();
        }

        /// <summary>
        /// Every OlmMeasurement gets a DWDMChannelName cell. CWDM and DWDM traces fill it through
        /// their own channel-name helpers, and other traces leave it empty. A reader object that is
        /// not an OlmMeasurement gets only the base fields.
        /// </summary>
        protected override FieldCollection BuildMeasurementWindowPlugSpecificFields()
        {
            FieldCollection fieldCollection = base.BuildMeasurementWindowPlugSpecificFields();

            if (!(MeasurementReaderObject is OlmMeasurement olmMeasurement))
            {
                return fieldCollection;
            }

            string channel;
            switch (olmMeasurement.OtdrTraceType)
            {
                case OtdrTraceType.Cwdm:
                    channel = OlmBaseFileProcessing.GetChannelName(olmMeasurement);
                    break;
                case OtdrTraceType.Dwdm:
                    channel = OlmBaseFileProcessing.GetDwdmChannelName(olmMeasurement);
                    break;
                default:
                    channel = string.Empty;
                    break;
            }
            fieldCollection.Add(new Field("DWDMChannelName", CommonResources.DWDMChannelName, channel));

            return fieldCollection;
        }

        /// <summary>
        /// DWDM wavelengths are shown in nanometres with three decimals; for example, 1.5525e-06
        /// becomes "1552.500". Other trace types use the base formatting.
        /// </summary>
        protected override string GetWavelength(OlmMeasurement olmMeasurement, LinkResult linkResult)
        {
            return olmMeasurement.OtdrTraceType != OtdrTraceType.Dwdm
                ? base.GetWavelength(olmMeasurement, linkResult)
                : (linkResult.Wavelength * Math.Pow(10, 9)).ToString("F3");
        }

        /// <summary>
        /// For each link result, adds a "LinkLoss (wavelength)" and a "LinkORL (wavelength)" field
        /// with verdicts from a ThresholdsValidator for that wavelength. NaN values are shown as
        /// "---". Captions are also added to PlugSpecificFilterString. DWDM uses the three-decimal
        /// nanometre text for the wavelength label. Nothing is added when there are no link
        /// results.
        /// </summary>
        private void GetTotalLoss(FieldCollection measurementWinOlmFields)
        {
            var olmMeasurement = MeasurementReaderObject as OlmMeasurement;
            if (olmMeasurement != null && olmMeasurement.LinkResults != null && olmMeasurement.LinkResults.Count > 0)
            {
                foreach (var linkResult in olmMeasurement.LinkResults)
                {
                    Field linkLossField;
                    Field linkOrlField;

                    var waveLengthValue = OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength, true);
                    if (olmMeasurement.OtdrTraceType == OtdrTraceType.Dwdm)
                    {
                        waveLengthValue = (linkResult.Wavelength * Math.Pow(10, 9)).ToString("F3");
                    }

                    var thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, linkResult.Wavelength, olmMeasurement);
                    if (!double.IsNaN(linkResult.Loss))
                    {
                        // An underestimated loss is formatted with the UnderEstimatedLoss status,
                        // and with no status otherwise. The same flag is passed to
                        // ValidateLinkLoss for the verdict.
                        linkLossField = new Field(string.Format("{0} ({1})", "LinkLoss", waveLengthValue),
                            string.Format("{0} ({1})", CommonResources.LinkLoss, waveLengthValue),
                            OtdrFormatter.CurrentFormatter.FormatLoss(linkResult.Loss, linkResult.UnderEstimatedLoss ? EventStatus.UnderEstimatedLoss : 0, true));
                    }
                    else
                    {
                        linkLossField = new Field(string.Format("{0} ({1})", "LinkLoss", waveLengthValue),
                            string.Format("{0} ({1})", CommonResources.LinkLoss, waveLengthValue), "---");
                    }
                    if (!double.IsNaN(linkResult.Orl))
                    {
                        linkOrlField = new Field(string.Format("{0} ({1})", "LinkORL", waveLengthValue),
                            string.Format("{0} ({1})", CommonResources.LinkOrl, waveLengthValue), OtdrFormatter.CurrentFormatter.FormatOrl(linkResult.Orl, true));
                    }
                    else
                    {
                        linkOrlField = new Field(string.Format("{0} ({1})", "LinkORL", waveLengthValue),
                            string.Format("{0} ({1})", CommonResources.LinkOrl, waveLengthValue), "---");
                    }

                    linkLossField.SetVerdict(OtdrOlmStatusCalculation.GetVerdictFromMeasureState(thresholdsValidator.ValidateLinkLoss(linkResult.Loss, linkResult.UnderEstimatedLoss)));
                    linkOrlField.SetVerdict(OtdrOlmStatusCalculation.GetVerdictFromMeasureState(thresholdsValidator.ValidateLinkOrl(linkResult.Orl)));
                    linkLossField.ShowVerditInMeasurementWindow = true;
                    linkOrlField.ShowVerditInMeasurementWindow = true;

                    PlugSpecificFilterString.Add(linkLossField.Caption);
                    PlugSpecificFilterString.Add(linkOrlField.Caption);

                    measurementWinOlmFields.Add(linkLossField);
                    measurementWinOlmFields.Add(linkOrlField);
                }
            }
        }
       
        /// <summary>
        /// Configuration files have no measured link, so the field keeps the LinkLength name but
        /// has an empty value.
        /// </summary>
        protected override Field GetLinkLengthField()
        {
            if (IsConfig)
            {
                return new Field("LinkLength", Resources.LinkLength, string.Empty);
            }

            return base.GetLinkLengthField();
        }

        /// <summary>
        /// Sets the threshlods from application in case of iOLM.
        /// </summary>
        /// <param name="replaceFileThresholds">if set to <c>true</c> [replace file thresholds].</param>
        public void SetThresholdsData(bool replaceFileThresholds = false)
        {
            //get data from settings
            OlmProperties properties = OlmProperties.CreateInstance();
            OlmMeasurement olmMeasure = MeasurementReaderObject as OlmMeasurement;

            if (olmMeasure != null)
            {
                // With file thresholds in use, nothing changes unless replaceFileThresholds is
                // true, in which case a clone of the constructor snapshot replaces the thresholds.
                // Otherwise the enable flag, standard names (only for iCERT, null otherwise),
                // fixed link loss and element statuses are overwritten from application settings
                // before the values themselves are built.
                if (properties.UseThresholdsFromFile)
                {
                    if (replaceFileThresholds)
                    {
                        olmMeasure.Thresholds = (Thresholds) OriginalThresholdsFromFile.Clone();
                        return;
                    }

                    return;
                }

                //apply use thresholds
                olmMeasure.Thresholds.Enabled = properties.ApplyCustomThresholds;

                //build thresholds from App
                //name
                olmMeasure.Thresholds.Names = IsIcertMeasurement ? properties.ApplicationStandards.ToArray() : null;

                //fixed loss
                olmMeasure.Thresholds.Otdr.FixedLinkLossStatus = properties.ApplyFixedThresholds;

                //fixed thresholds on elements
                olmMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus = properties.ApplyElementsThresholds;

                BuildThresholdsFromApplication(olmMeasure, properties);
            }
        }

        /// <summary>
        /// Resolves the fiber type (None through GetFiberForNone, topology as SingleMode) and fills
        /// the file thresholds from application settings. When conversion is required, the min and
        /// max link length come from the wavelength-independent settings, converted to metres. The
        /// thresholds chosen by GetThresholds receive wavelength-independent, wavelength-dependent
        /// and element values. Only configuration types then continue to the Bidir thresholds. When
        /// no matching thresholds exist, they are created from settings instead.
        /// </summary>
        private void BuildThresholdsFromApplication(OlmMeasurement olmMeasure, OlmProperties iOlmProperties)
        {
            AppThresholdHelperClass thresholdHelper = AppThresholdHelperClass.CreateInstance();
            FiberTypes fibertype = GetFiberTypes(this, false);
            if (fibertype == FiberTypes.None)
            {
                fibertype = OlmBaseFileProcessing.GetFiberForNone(this);
            }
            else if (fibertype == FiberTypes.UseTopologyToDefineFiberType)
            {
                fibertype = FiberTypes.SingleMode;
            }
            

            BasicThresholdCollection fileThresholds = olmMeasure.Thresholds.Otdr;
            if (fileThresholds != null && fileThresholds.Count > 0)
            {

                if (TestConfigurationConverter.UpdateRequired(olmMeasure))
                {

                    //add MAXIMUM_LINK_LENGTH and MINIMUM_LINK_LENGTH from Application Configuration and add it on the UI
                    foreach (var thresholdItem in
                        iOlmProperties.ApplicationThresholds[fibertype.ToString()].WavelengthIndependentThresholds)
                    {
                        if (thresholdItem.Name == Resources.MINIMUM_LINK_LENGTH)
                        {
                            if (olmMeasure.Thresholds.MinimumLinkLength == null)
                            {
                                olmMeasure.Thresholds.MinimumLinkLength = new ThresholdValue();
                            }

                            olmMeasure.Thresholds.MinimumLinkLength.Fail =
                                OtdrOlmConversionHelper.TransformValueToMeters(
                                    Convert.ToDouble(((Field) thresholdItem.FailValue).Value),
                                    BaseServiceRepository.ApplicationSetting.DistanceUnit);
                            olmMeasure.Thresholds.MinimumLinkLength.Applicable = Convert.ToBoolean(thresholdItem.IsApply.Value);
                        }
                        else if (thresholdItem.Name == Resources.MAXIMUM_LINK_LENGTH)
                        {
                            if (olmMeasure.Thresholds.MaximumLinkLength == null)
                            {
                                olmMeasure.Thresholds.MaximumLinkLength = new ThresholdValue();
                            }

                            olmMeasure.Thresholds.MaximumLinkLength.Fail =
                                OtdrOlmConversionHelper.TransformValueToMeters(
                                    Convert.ToDouble(((Field) thresholdItem.FailValue).Value),
                                    BaseServiceRepository.ApplicationSetting.DistanceUnit);
                            olmMeasure.Thresholds.MaximumLinkLength.Applicable = Convert.ToBoolean(thresholdItem.IsApply.Value);
                        }
                    }
                }

                List<BasicThreshold> thresholdLst = OlmBaseFileProcessing.GetThresholds(olmMeasure, olmMeasure.Thresholds.Otdr, fibertype);
                if (thresholdLst.Count > 0 && thresholdLst[0] != null)
                {

                    // A threshold with wavelength Any holds the wavelength-independent values.
                    // Without one, the measure's link-length limits are taken from the span
                    // lengths of the first selected threshold.
                    var thresholdsInfile = thresholdLst.FirstOrDefault(c => (WavelengthValue)((OtdrThreshold)c).Wavelength == WavelengthValue.Any);

                    foreach (var item in thresholdLst)
                    {
                        thresholdHelper.FillWavelengthInDependentApplicationThresholds(iOlmProperties, item, MeasurementType, fibertype);
                    }

                    if (thresholdsInfile == null)
                    {
                        olmMeasure.Thresholds.MaximumLinkLength = thresholdLst[0].MaximumSpanLength;
                        olmMeasure.Thresholds.MinimumLinkLength = thresholdLst[0].MinimumSpanLength;
                    }

                    foreach (var threshold in olmMeasure.Thresholds.Otdr)
                    {
                        // Only Otdr thresholds of the resolved fiber type, or typed None, receive
                        // wavelength-dependent and element values. Thresholds of another fiber
                        // type keep what they had.
                        if (((BasicThreshold) threshold).FiberTypes == fibertype ||
                            ((BasicThreshold) threshold).FiberTypes == FiberTypes.None)
                        {
                            thresholdHelper.FillWavelengthDependentApplicationThresholds(iOlmProperties, threshold, MeasurementType, fibertype);
                            thresholdHelper.FilLElementstApplicationThresholds(iOlmProperties, threshold, MeasurementType, fibertype);
                        }
                    }

                    // Non-configuration measurement types stop here. The Bidir handling below
                    // applies only to configuration files.
                    if (!MeasurementType.Equals(CommonResources.MeasurementTypeIOLM_Config)) return;
                    foreach (var item in olmMeasure.Thresholds.Bidir)
                    {
                        thresholdHelper.FillWavelengthDependentApplicationThresholds(iOlmProperties,
                            (BasicThreshold) item, "iOLM", fibertype);
                        thresholdHelper.FillWavelengthInDependentApplicationThresholds(iOlmProperties,
                            (BasicThreshold) item, "iOLM", fibertype);
                    }

                    // With unidirectional and bidirectional thresholds enabled, Bidir is replaced
                    // by a clone of Otdr unless its element status is already on, and then gets
                    // element values for "iOLM BDR". With the setting off, Bidir is emptied.
                    if (iOlmProperties.ApplyUnidirBidirThresholds)
                    {
                        if (!olmMeasure.Thresholds.Bidir.ApplyThresholdsOnElementsStatus)
                        {
                            olmMeasure.Thresholds.Bidir = olmMeasure.Thresholds.Otdr.Clone() as BasicThresholdCollection;
                        }
                        if (olmMeasure.Thresholds.Bidir != null)
                        {
                            foreach (var item in olmMeasure.Thresholds.Bidir)
                            {
                                thresholdHelper.FilLElementstApplicationThresholds(iOlmProperties,
                                    (BasicThreshold) item, "iOLM BDR", fibertype);
                            }
                        }
                    }
                    else
                    {
                        olmMeasure.Thresholds.Bidir.Clear();
                    }
                }
                else
                {
                    CreateApplicationThreshold(olmMeasure, iOlmProperties);
                    ApplyDynamicThresholds();
                    olmMeasure.PerformDataSync();
                    olmMeasure.Thresholds.Otdr.ApplyAllNamedConnectorLoss(olmMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                    olmMeasure.Thresholds.Otdr.ApplyAllNamedReflectance(olmMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                    olmMeasure.Thresholds.Otdr.ApplyAllNamedSpliceLoss(olmMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                    olmMeasure.Thresholds.Otdr.ApplyAllNamedCouplerLoss(olmMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                    olmMeasure.Thresholds.Otdr.ApplyAllNamedCouplerReflectance(olmMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                }
            }
            else
            {
                // With an empty, non-null Otdr collection, thresholds are created from settings
                // and the named element thresholds applied. A null collection is left unchanged.
                if (olmMeasure.Thresholds.Otdr != null && olmMeasure.Thresholds.Otdr.Count <= 0)
                {
                    CreateApplicationThreshold(olmMeasure, iOlmProperties);
                    ApplyDynamicThresholds();
                    olmMeasure.PerformDataSync();
                    olmMeasure.Thresholds.Otdr.ApplyAllNamedConnectorLoss(olmMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                    olmMeasure.Thresholds.Otdr.ApplyAllNamedReflectance(olmMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                    olmMeasure.Thresholds.Otdr.ApplyAllNamedSpliceLoss(olmMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                    olmMeasure.Thresholds.Otdr.ApplyAllNamedCouplerLoss(olmMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                    olmMeasure.Thresholds.Otdr.ApplyAllNamedCouplerReflectance(olmMeasure.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                }
            }
        }

        /// <summary>
        /// Adds application thresholds: one with wavelength Any, holding the wavelength-independent
        /// and element items, and one for each used wavelength. The method returns before anything,
        /// including FiberTypes, is set when WavelengthsUsed is null or empty. Each wavelength is
        /// formatted and parsed back as the settings key, and a failed parse uses 0. Example:
        /// {1.31e-6, 1.55e-6} adds up to three thresholds.
        /// </summary>
        private void CreateApplicationThreshold(OlmMeasurement olmMeasure, OlmProperties iOlmProperties)
        {
            FiberTypes fibertype = GetFiberTypes(this, false);
            if (fibertype == FiberTypes.None)
            {
                fibertype = OlmBaseFileProcessing.GetFiberForNone(this);
            }
            else if (fibertype == FiberTypes.UseTopologyToDefineFiberType)
            {
                fibertype = FiberTypes.SingleMode;
            }

            if (olmMeasure.WavelengthsUsed == null || olmMeasure.WavelengthsUsed.Length <= 0) return;
            var thresholdHelper = AppThresholdHelperClass.CreateInstance();
            var iOlmWavelengthIndependantThresholds = iOlmProperties.ApplicationThresholds[fibertype.ToString()].WavelengthIndependentThresholds;
            var iOlmElementsThresholds = iOlmProperties.ApplicationThresholds[fibertype.ToString()].ElementsThresholds;
            if (iOlmWavelengthIndependantThresholds != null)
            {
                var threshold = new BasicThreshold
                {
                    Wavelength = (double)WavelengthValue.Any,
                    FiberTypes = fibertype
                };

                foreach (var thresholdItem in iOlmWavelengthIndependantThresholds)
                {
                    thresholdHelper.AssignAppThresholdToMes(threshold, thresholdItem, MeasurementType);
                }

                foreach (var thresholdItem in iOlmElementsThresholds)
                {
                    thresholdHelper.AssignAppThresholdToMes(threshold, thresholdItem, MeasurementType);
                }
                threshold.DynamicLossBudget = new ThresholdValue();

                olmMeasure.Thresholds.Otdr.Add((BasicThreshold)threshold.Clone());
            }

            olmMeasure.FiberTypes = fibertype;

            foreach (var t in olmMeasure.WavelengthsUsed)
            {
                double.TryParse(OtdrFormatter.CurrentFormatter.FormatWavelength(t), out var wavelengthFormat);
                if (iOlmProperties.ApplicationThresholds[fibertype.ToString()].
                    WavelengthDependentThresholds.ContainsKey(wavelengthFormat))
                {
                    var iOlmWavelengthDependantThresholds =
                        iOlmProperties.ApplicationThresholds[fibertype.ToString()].
                            WavelengthDependentThresholds[wavelengthFormat];
                    if (iOlmWavelengthDependantThresholds != null)
                    {
                        var thresholdNew = new BasicThreshold()
                        {
                            Wavelength = t,
                            FiberTypes = fibertype
                        };

                        foreach (var thresholdItem in iOlmWavelengthDependantThresholds)
                        {
                            thresholdHelper.AssignAppThresholdToMes(thresholdNew, thresholdItem, MeasurementType);
                        }

                        thresholdNew.DynamicLossBudget = new ThresholdValue();
                        
                        olmMeasure.Thresholds.Otdr.Add((BasicThreshold)thresholdNew.Clone());
                    }
                }
                else
                {
                    // Wavelengths missing from the settings get items generated by the helper.
                    // That threshold gets no FiberTypes and no DynamicLossBudget, unlike the two
                    // above, and is skipped when no items come back.
                    List<ThresholdItem> thresholdItems = AppThresholdHelperClass.CreateInstance().CreateNewThresholdForWavelengthDependentThresholds(wavelengthFormat, fibertype);
                    if (thresholdItems != null && thresholdItems.Count > 0)
                    {
                        BasicThreshold basicThreshold = new BasicThreshold() { Wavelength = t };
                        foreach (ThresholdItem thresholdItem in thresholdItems)
                        {
                            thresholdHelper.AssignAppThresholdToMes(basicThreshold, thresholdItem, MeasurementType);
                        }
                        
                        olmMeasure.Thresholds.Otdr.Add((BasicThreshold)basicThreshold.Clone());
                    }
                }
            }
        }

        /// <summary>
        /// Sets the fiber type on the first characteristic of the first OtdrParameters, when
        /// present. Default thresholds are added one wavelength at a time, only for used
        /// wavelengths that have no threshold for that wavelength and fiber type, so existing
        /// thresholds are kept. UpdateInfo always follows.
        /// </summary>
        private void UpdateValuesForFiberType(Field field)
        {
            OlmMeasurement olmMeasure = MeasurementReaderObject as OlmMeasurement;
            if (olmMeasure != null)
            {
                if (olmMeasure.OtdrParameters.Count > 0)
                {
                    olmMeasure.OtdrParameters[0].FirstPhysicalFiberCharacteristics.FiberTypes = OlmBaseFileProcessing.GetFiberTypeAsEnum(field.Value.ToString());
                }

                DefaultValues defaults = new DefaultValues();

                if (olmMeasure.WavelengthsUsed != null)
                {
                    foreach (var t in olmMeasure.WavelengthsUsed)
                    {
                        if (!OlmBaseFileProcessing.IsThresholdPresentForWavelengthFiberType(olmMeasure.Thresholds, t, OlmBaseFileProcessing.GetFiberTypeAsEnum(field.Value.ToString())))
                        {
                            List<double> lstWavelengths = new List<double> { t };

                            TestConfigurationConverter.AddThresholdsForWavelengthFiberTypes(olmMeasure, defaults, lstWavelengths);
                            MeasurementReaderObject = olmMeasure;
                        }
                    }
                }
            }
            UpdateInfo();
        }

        /// <summary>
        /// field.Value goes through Convert.ToInt32. The count is one of the inputs when
        /// MeasurementThresholds is recomputed by the UpdateInfo call that follows.
        /// </summary>
        private void UpdateValuesForNumberOfConnections(Field field)
        {
            var mesargs = MeasurementReaderObject as OlmMeasurement;

            if (mesargs != null)
            {
                mesargs.NumberOfConnectorsUsedForMaximumLinkLoss = Convert.ToInt32(field.Value);
            }
            UpdateInfo();
        }
        
        private void UpdateValuesForNumberOfSplices(Field field)
        {
            var mesargs = MeasurementReaderObject as OlmMeasurement;

            if (mesargs != null)
            {
                mesargs.NumberOfSplicesUsedForMaximumLinkLoss = Convert.ToInt32(field.Value);
            }
            UpdateInfo();
        }
        #endregion

        #region Properties
                
        /// <summary>
        /// Configuration files answer from supportIcert, which UpdateICert changes. Other files
        /// re-read olmMeasure.IsiCERT on every access and cache it, returning the cached value when
        /// the reader object is not an OlmMeasurement.
        /// </summary>
        public bool IsIcertMeasurement
        {
            get
            {
                
                if (IsConfig)
                {
                    return supportIcert;
                }

                OlmMeasurement olmMeasure = MeasurementReaderObject as OlmMeasurement;

                if (olmMeasure != null)
                {
                    isIcertMeasurement = olmMeasure.IsiCERT;
                }

                return isIcertMeasurement;
            }
        }

        /// <summary>
        /// Exposes the same list instance as CertificationApplied. Replacing CertificationApplied
        /// makes this property return the new list from then on.
        /// </summary>
        public List<Field> CertificationStandardFieldsApplied => CertificationApplied;
        #endregion
    }
}
