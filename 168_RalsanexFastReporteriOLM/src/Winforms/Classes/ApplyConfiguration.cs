/*
 * Applies an OLM test configuration file to the measurements selected in the measurement window,
 * and reads summary details from such a file. ApplyConfigurationSelectedMeasurement calls
 * ApplyConfig, which loads the file and upgrades the thresholds of its first measure when needed.
 * ApplyConfig then walks the selected OLM measurements of each eligible input file, using modal
 * dialogs to warn about unsupported unbalanced splitters or multimode fibers and to ask whether
 * measurements with existing custom elements should be skipped. Each measurement it keeps may be
 * renamed, gets its fiber size reset and its custom elements and certification settings
 * synchronised, and receives the configuration through UpdateMeasurements. GetInformation and
 * FetchInformation separately fill a ConfigFileInfo from a file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Winforms.Properties;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Olm.Settings;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Exceptions;
using Ralsanex.Otdr.Threshold;
using Field = Ralsanex.FastReporter.ContractLayer.Field;

namespace Ralsanex.FastReporter.iOLM.Winforms.Classes
{
    /// <summary>
    /// Has no fields, so every prompt answer and warning flag lives in locals of ApplyConfig and
    /// starts fresh on each call.
    /// </summary>
    public class ApplyConfiguration
    {
        /// <summary>
        /// Returns the VisualClue image from the project resources; no other member of this class
        /// uses it.
        /// </summary>
        public Image VisualClueForTia { get { return Resources.VisualClue; } }

        /// <summary>
        /// applyType chooses between applying the full configuration and applying only its
        /// thresholds, modifyTestFileName controls renaming of the test, and refreshMainApp
        /// controls whether the main windows are updated afterwards.
        /// </summary>
        public void ApplyConfigurationSelectedMeasurement(List<ITestFile> inputFiles,
            IFastReporterServicesProvider fastReporterServiceProvider, string fileConfigPath, bool refreshMainApp,
            bool modifyTestFileName,
            ConfigApplyType applyType)
        {
            List<IMeasurement> modifiedMeasurement = ApplyConfig(inputFiles, fastReporterServiceProvider,
                fileConfigPath, modifyTestFileName, applyType);
            if (refreshMainApp)
            {
                // The HA view and the identifier tree are refreshed only when at least one
                // measurement was actually updated, while matching is cleared and recomputed
                // whenever a refresh is requested, even if nothing changed.
                if (modifiedMeasurement.Count > 0)
                {
                    fastReporterServiceProvider.GetService<IHaViewControllerServices>().Refresh(modifiedMeasurement);
                    fastReporterServiceProvider.GetService<IIdentifiersWindowServices>().RefreshTreeView();
                }

                fastReporterServiceProvider.GetService<IMatchedWindow>().MatchedMeasurements.Clear();
                fastReporterServiceProvider.GetService<IMatchedWindow>().UpdateMatching();
            }
        }

        #region Private methods

        /// <summary>
        /// Returns the measurements whose data was updated, in processing order. The list is empty
        /// when the file does not exist or when nothing eligible is selected. When the user cancels
        /// in the custom element prompt, it returns at once with the measurements already updated
        /// before the cancel.
        /// </summary>
        private List<IMeasurement> ApplyConfig(List<ITestFile> inputFiles,
            IFastReporterServicesProvider fastReporterServiceProvider, string fileConfigPath, bool modifyTestFileName,
            ConfigApplyType applyType)
        {
            var list = new List<IMeasurement>();
            if (File.Exists(fileConfigPath))
            {
                // Only the first measure of the configuration is used. olmConfigMeasure and
                // olmFactoryMeasure both refer to that same object, so the threshold upgrade below
                // is also visible through olmConfigMeasure.
                var olmConfigData = OlmStorage.Load(fileConfigPath);
                var olmConfigMeasure = olmConfigData.OlmMeasures[0];

                // These locals live across all files and measurements. isOkToAll keeps the text of
                // the last button pressed in the custom element prompt.
                // showWarningForUnbalancedSplitterSelected records an Ok To All answer.
                // updateCertConfig is handed by reference to the certification check.
                bool isOkBUnbalancesSplitter = true;
                bool updateCertConfig = false;
                string isOkToAll = string.Empty;
                bool showWarningForUnbalancedSplitterSelected = false;
                OlmMeasurement olmFactoryMeasure = olmConfigData.OlmMeasures[0];

                #region Update Thresholds if not matched with settings - backward compatibility

                // For an older configuration, the wavelength of every OTDR threshold is collected
                // and the measure is converted with default values for those wavelengths.
                if (TestConfigurationConverter.UpdateRequired(olmFactoryMeasure))
                {
                    var defaultValues = new DefaultValues();
                    List<double> wavelengths = new List<double>();
                    foreach (OtdrThreshold threshold in olmFactoryMeasure.Thresholds.Otdr)
                    {
                        wavelengths.Add(threshold.Wavelength);
                    }

                    TestConfigurationConverter.ConvertConfiguration(olmFactoryMeasure, defaultValues, wavelengths);
                }

                // When the first OTDR threshold does not report the dynamic loss budget setting as
                // loaded, the fiber section attenuation is first copied into the attenuation
                // budget and only then reset to defaults. In the reverse order the budget would
                // receive the default values.
                if (olmFactoryMeasure.Thresholds.Otdr != null && olmFactoryMeasure.Thresholds.Otdr.Count > 0 &&
                    !olmFactoryMeasure.Thresholds.Otdr[0].IsIncludeFiberAttenuationInDynamicLossBudgetLoaded)
                {
                    TestConfigurationConverter.CopyFiberSectionAttenuationInAttenuationBudget(olmFactoryMeasure);
                    TestConfigurationConverter.SetFiberSectionAttenuationtoDefaultValues(olmFactoryMeasure,
                        new DefaultValues());
                }

                #endregion

                //get custom elements from configuration File
                CustomElementCollection configCollection = olmFactoryMeasure.CustomElements;

                // This local delegate is what the loop below calls. It adds an element only when
                // the collection has no element with exactly the same name; the comparison is
                // case-sensitive and ignores the element type.
                Action<CustomElement, CustomElementCollection> AddCustomIfNotAvailable =
                    (CustomElement customElement, CustomElementCollection collection) =>
                    {
                        if (!CheckCustomElementNameAlreadyExist(collection, customElement))
                            collection.Add(customElement);
                    };
                // Once the certification check sets this flag through its ref parameter, it is
                // never reset here, so no later measurement in this call is updated.
                bool certificationMismatch = false;

                foreach (var file in inputFiles)
                {
                    #region Check if File or Folder is selected in file manager

                    // Only iOLM, iOLM BDR and JOB files are processed. The JOB comparison ignores
                    // case; the two iOLM comparisons do not.
                    if (!(file.FileType == "iOLM" || file.FileType == "iOLM BDR" ||
                          file.FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase)))
                        continue;

                    #endregion

                    // A Cancel answer stops the loop over files. Within a file, the same answer
                    // returns straight after the prompt.
                    if (isOkToAll == Common.Properties.Resources.CancelString)
                        break;
                    bool isMeasureSelected;
                    // Keeps the measurements of this file that are selected in the measurement
                    // window and backed by an OLM or bidirectional OLM reader object. The query is
                    // lazy, so it is evaluated as the foreach enumerates it.
                    var selectedMeasurements = file.Measurements.Where(x =>
                        fastReporterServiceProvider.GetService<IMeasurementWindowServices>().SelectedMeasurements.Contains(x)).Where(
                        selectedMeasurement => selectedMeasurement.MeasurementReaderObject is OlmBidirectionalMeasurement ||
                    selectedMeasurement.MeasurementReaderObject is OlmMeasurement);
                    
                    foreach (var selectedMeasurement in
                        selectedMeasurements)
                    {
                        // Reset for every measurement. Only measurement types containing "iOLM"
                        // are checked for custom unbalanced splitter support; any other type keeps
                        // the value true.
                        isOkBUnbalancesSplitter = true;
                        if (selectedMeasurement.MeasurementType.Contains("iOLM"))
                            if (!UnbalancedSplitterProcessing.SupportCustomUnbalancedSplitter(selectedMeasurement))
                                isOkBUnbalancesSplitter = false;

                        // A measurement is skipped when the configuration has topology link
                        // elements or an unbalanced splitter custom element and the measurement
                        // cannot support custom unbalanced splitters.
                        if (((olmConfigMeasure?.Topology?.LinkElements?.Count > 0 ||
                              (olmConfigMeasure != null && olmConfigMeasure.CustomElements.Count(
                                  c => c.Type.Equals(LinkElementType.UnbalancedSplitter)) > 0)) && !isOkBUnbalancesSplitter))
                        {
                            // With several input files, the warning offers Ok To All. Choosing it
                            // sets the flag that hides this warning, and the multimode warning
                            // further below, for the rest of the run. With a single file, the
                            // warning is always shown.
                            if (inputFiles.Count > 1)
                            {
                                if (!showWarningForUnbalancedSplitterSelected)
                                {
                                    var messageDialogUpdateConfiguration = new MessageDialog(SystemIcons.Warning,
                                        Application.ProductName,
                                        iOLM.Properties.Resources.Message_UnbalancedSplitter_CanNotBeApplied,
                                        Common.Properties.Resources.Ok,
                                        new string[] {Common.Properties.Resources.Ok, Common.Properties.Resources.OkToAll});
                                    messageDialogUpdateConfiguration.ShowDialog();
                                    if (messageDialogUpdateConfiguration.SelectedButtonText ==
                                        Common.Properties.Resources.OkToAll)
                                        showWarningForUnbalancedSplitterSelected = true;
                                }
                            }
                            else
                            {
                                var messageDialogUpdateConfiguration = new MessageDialog(SystemIcons.Warning,
                                    Application.ProductName,
                                    iOLM.Properties.Resources.Message_UnbalancedSplitter_CanNotBeApplied,
                                    iOLM.Properties.Resources.Ok, new string[] {iOLM.Properties.Resources.Ok});
                                messageDialogUpdateConfiguration.ShowDialog();
                            }

                            // Skips this measurement only; other selected measurements are still
                            // processed.
                            continue;
                        }

                        // The reader object is cast to Measure, giving null when it is not one;
                        // the later checks on iolmMeasure cover that case.
                        var selectedMeasure = selectedMeasurement.MeasurementReaderObject as Measure;
                        var iolmMeasure = selectedMeasurement.MeasurementReaderObject as Measure;

                        //update  custom elemente configuration
                        isMeasureSelected = false;
                        // The result is not null here, because the selection query above keeps
                        // only the two OLM reader types that GetCustomElementCollection
                        // recognises.
                        var customElements = GetCustomElementCollection(selectedMeasurement);
                        var iolmCustomElements = new CustomElementCollection();
                        // Every path through the body ends in break, so at most the first custom
                        // element that already exists in the measurement triggers a prompt.
                        foreach (var customElement in customElements.Where(customElement =>
                      OlmBaseService.CheckIfElementExist(customElement, selectedMeasurement)))
                        {
                            // Yes, No and Cancel are offered by default. The To All choices are
                            // added when several files are processed or this file holds more than
                            // one OLM measurement.
                            string[] button = {Common.Properties.Resources.Yes, Common.Properties.Resources.No, Common.Properties.Resources.CancelString};

                            if (inputFiles.Count > 1 || file.Measurements.Count(m =>
                                    m.MeasurementReaderObject is OlmBidirectionalMeasurement ||
                                    m.MeasurementReaderObject is OlmMeasurement) > 1)
                            {
                                button = new string[] {Common.Properties.Resources.Yes, Common.Properties.Resources.YesToAll, Common.Properties.Resources.No, Common.Properties.Resources.NoToAll, Common.Properties.Resources.CancelString};
                            }

                            // A new prompt appears only when there is no answer yet or the last
                            // answer was plain Yes or No. After Yes To All or No To All, that
                            // answer is reused without asking again.
                            if (string.IsNullOrEmpty(isOkToAll) || isOkToAll == Common.Properties.Resources.Yes ||
                                isOkToAll == Common.Properties.Resources.No)
                            {
                                var messageDialogUpdateConfiguration = new MessageDialog(SystemIcons.Question,
                                    Application.ProductName,
                                    iOLM.Properties.Resources
                                        .Message_ApplyConfiguration_ForCustomElement,
                                    iOLM.Properties.Resources.Cancel, button);
                                messageDialogUpdateConfiguration.ShowDialog();
                                isOkToAll = messageDialogUpdateConfiguration.SelectedButtonText;
                            }

                            // Yes or Yes To All breaks out with isMeasureSelected still false, so
                            // the configuration is applied. No, No To All or Cancel marks the
                            // measurement as selected, which skips it. Cancel then ends the whole
                            // method below.
                            if (isOkToAll != Common.Properties.Resources.No &&
                                isOkToAll != Common.Properties.Resources.NoToAll &&
                                isOkToAll != Common.Properties.Resources.CancelString) break;
                            isMeasureSelected = true;
                            iolmCustomElements.Add(customElement);
                            break;
                        }

                        if (isOkToAll == Common.Properties.Resources.CancelString)
                            return list;

                        // A measurement reaches this block when it has no existing custom element,
                        // or when the user agreed to overwrite.
                        if (!isMeasureSelected)
                        {
                            #region  Update IOLM Test name

                            // The configuration name comes from the file name without its
                            // extension, so Backbone.cfg gives Backbone. For a bidirectional
                            // measurement, the A to B configuration name and the test name are
                            // both set.
                            if (modifyTestFileName)
                            {
                                if (selectedMeasure is OlmMeasurement)
                                {
                                    (selectedMeasure as OlmMeasurement).ConfigurationName =
                                        Path.GetFileNameWithoutExtension(fileConfigPath);
                                }
                                else if (selectedMeasure is OlmBidirectionalMeasurement)
                                {
                                    (selectedMeasure as OlmBidirectionalMeasurement).MeasurementAB.ConfigurationName =
                                        Path.GetFileNameWithoutExtension(fileConfigPath);
                                    selectedMeasure.TestName = Path.GetFileNameWithoutExtension(fileConfigPath);
                                }
                            }

                            #endregion

                            Field field;
                            // Only a full-file apply resets the fiber size and builds the
                            // ConfigData field. Otherwise the OnlyThresholdsFromConfig field is
                            // built; the field name is what tells the two modes apart in
                            // UpdateMeasurements.
                            if (applyType == ConfigApplyType.FullFile)
                            {
                                #region UpdateConfigreation

                                // A multimode measurement shows a warning when the configuration
                                // expects link elements, and then takes its fiber size from the
                                // configuration. A single-mode measurement is reset to 9 µm.
                                if (IsMultiModeMeasurement(iolmMeasure))
                                {
                                    if (iolmMeasure != null)
                                    {
                                        if (olmConfigData.OlmMeasures != null &&
                                            olmConfigData.OlmMeasures.Count > 0 &&
                                            olmConfigData.OlmMeasures[0].ExpectedLinkElements != null &&
                                            olmConfigData.OlmMeasures[0].ExpectedLinkElements.Count > 0)
                                        {
                                            // The warning text is looked up by key in the
                                            // ResourceManager service of the provider.
                                            var warningMessage = fastReporterServiceProvider
                                                .GetService<ResourceManager>()
                                                .GetString("ConfigurationWarningForMMFiles");
                                            // Uses the same Ok To All flag as the unbalanced
                                            // splitter warning, so an Ok To All given to either
                                            // warning hides both.
                                            if (inputFiles.Count > 1)
                                            {
                                                if (!showWarningForUnbalancedSplitterSelected)
                                                {
                                                    var messageDialogUpdateConfiguration =
                                                        new MessageDialog(SystemIcons.Warning, Application.ProductName,
                                                            warningMessage,
                                                            iOLM.Properties.Resources.Ok,
                                                            new[]
                                                                {iOLM.Properties.Resources.Ok, iOLM.Properties.Resources.OkToAll});
                                                    messageDialogUpdateConfiguration.ShowDialog();
                                                    if (messageDialogUpdateConfiguration.SelectedButtonText ==
                                                        iOLM.Properties.Resources.OkToAll)
                                                        showWarningForUnbalancedSplitterSelected = true;
                                                }
                                            }
                                            else
                                            {
                                                new MessageDialog(SystemIcons.Warning, Application.ProductName,
                                                        warningMessage,
                                                        iOLM.Properties.Resources.Ok,
                                                        new[]
                                                            {iOLM.Properties.Resources.Ok})
                                                    .ShowDialog();
                                                // Only in the single-file case does this warning
                                                // skip the measurement. With several files,
                                                // processing continues after the dialog.
                                                continue;
                                            }

                                            // The fiber code of the configuration's first OTDR
                                            // parameter, in its first physical fiber
                                            // characteristic, selects the size: MultiMode62_5
                                            // gives 62.5 µm, MultiMode50 gives 50 µm, and any
                                            // other non-single-mode code leaves the trace
                                            // unchanged.
                                            if (olmConfigData.OlmMeasures[0].OtdrParameters[0]
                                                .PhysicalFiberCharacteristics[0].FiberCode !=
                                                FiberCode.SingleMode)
                                            {
                                                if (olmConfigData.OlmMeasures[0].OtdrParameters[0]
                                                    .PhysicalFiberCharacteristics[0].FiberCode ==
                                                    FiberCode.MultiMode62_5)
                                                    UpdateFiberSizeToTrace("62.5 µm", true,
                                                        selectedMeasurement.MeasurementReaderObject as Measure);
                                                else if (olmConfigData.OlmMeasures[0].OtdrParameters[0]
                                                             .PhysicalFiberCharacteristics[0].FiberCode ==
                                                         FiberCode.MultiMode50)
                                                    UpdateFiberSizeToTrace("50 µm", true,
                                                        selectedMeasurement.MeasurementReaderObject as Measure);
                                            }
                                        }
                                    }
                                }
                                else if (iolmMeasure != null)
                                {
                                    // A measurement that is not multimode is always reset to
                                    // single-mode 9 µm characteristics on a full-file apply.
                                    UpdateFiberSizeToTrace("9 µm", true,
                                        selectedMeasurement.MeasurementReaderObject as Measure);
                                }

                                field = new Field("ConfigData", "ConfigData", olmConfigData);

                                #endregion
                            }

                            else
                            {
                                field = new Field("OnlyThresholdsFromConfig", "OnlyThresholdsFromConfig",
                                    olmConfigData);
                            }

                            // Config elements whose names are missing from the collection built
                            // during the prompt are added to it.
                            foreach (var configCustomElement in configCollection)
                            {
                                AddCustomIfNotAvailable(configCustomElement, iolmCustomElements);
                            }

                            // Makes the measurement's custom element set match the configuration
                            // before the certification settings are copied.
                            UpdateCustomElements(selectedMeasurement, configCollection);
                            // Copies iCERT related settings when the fiber types are compatible;
                            // otherwise the callee shows the wrong configuration message.
                            ApplyCertificationThresholds(ref updateCertConfig, olmFactoryMeasure, ref certificationMismatch, selectedMeasurement);
                            if (!certificationMismatch)
                            {
                                // In a JOB file, only measurements whose type is exactly iOLM or
                                // iOLM BDR receive the update.
                                if (file.FileType.Equals("JOB"))
                                {
                                    if (selectedMeasurement.MeasurementType.Equals("iOLM") ||
                                        selectedMeasurement.MeasurementType.Equals("iOLM BDR"))
                                    {
                                        selectedMeasurement.UpdateMeasurements(field);
                                    }
                                }
                                else
                                {
                                    // Other files have their raw data loaded before the update.
                                    // The finally block removes that data again even when
                                    // UpdateMeasurements throws.
                                    var partialLoadFile = file as IPartialLoad;
                                    try
                                    {
                                        partialLoadFile.LoadRawData(false);
                                        selectedMeasurement.UpdateMeasurements(field);
                                    }
                                    finally
                                    {
                                        partialLoadFile.RemoveRawData();
                                    }
                                }

                                // Only measurements that were actually updated are returned, and
                                // so only these drive the view refresh.
                                list.Add(selectedMeasurement);
                            }

                            // The file is flagged as modified even when a certification mismatch
                            // blocked UpdateMeasurements, because the renaming, fiber and custom
                            // element changes above were already made.
                            file.IsModified = true;
                        }
                    }
                }
            }
            else
            {
                // A missing configuration file only produces an information message, and the empty
                // list is returned.
                MessageBox.Show(iOLM.Properties.Resources.MSG_ConfigurationFileNotFound, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return list;
        }

        /// <summary>
        /// Makes the measurement's custom elements equal, by type and case-insensitive name, to
        /// those of the configuration. Elements found only in the measurement are removed and those
        /// found only in the configuration are added. For example, a configuration with {A, B} and
        /// a measurement with {B, C} removes C and adds A. Except yields distinct items, so
        /// duplicates in either collection collapse to one.
        /// </summary>
        private static void UpdateCustomElements(IMeasurement selectedMeasurement, CustomElementCollection configCollection)
        {
            switch (selectedMeasurement.MeasurementReaderObject)
            {
                case OlmBidirectionalMeasurement olmBidirMeasurement:
                {
                    // For a bidirectional measurement, the difference is computed against the A to
                    // B collection but applied to the collection of the bidirectional object.
                    CustomElement[] missing = configCollection.Except(olmBidirMeasurement.MeasurementAB.CustomElements, new CustomElementComparer()).ToArray();
                    CustomElement[] extra = olmBidirMeasurement.MeasurementAB.CustomElements.Except(configCollection, new CustomElementComparer()).ToArray();

                    foreach (CustomElement missingElement in extra)
                    {
                        olmBidirMeasurement.CustomElements.Remove(missingElement);
                    }

                    foreach (var customElement in missing)
                    {
                        olmBidirMeasurement.CustomElements.Add(customElement);
                    }
                    // Each direction then receives its own clone of the merged collection and is
                    // synced, so A to B and B to A share no collection instance.
                    olmBidirMeasurement.MeasurementAB.CustomElements = olmBidirMeasurement.CustomElements.Clone() as CustomElementCollection;
                    olmBidirMeasurement.MeasurementAB.PerformDataSync();
                    olmBidirMeasurement.MeasurementBA.CustomElements =
                        olmBidirMeasurement.CustomElements.Clone() as CustomElementCollection;
                    olmBidirMeasurement.MeasurementBA.PerformDataSync();
                    return;
                }

                case OlmMeasurement olmMeasurement:
                {
                    CustomElement[] missing = configCollection.Except(olmMeasurement.CustomElements, new CustomElementComparer()).ToArray();
                    CustomElement[] extra = olmMeasurement.CustomElements.Except(configCollection, new CustomElementComparer()).ToArray();

                    foreach (CustomElement missingElement in extra)
                    {
                        olmMeasurement.CustomElements.Remove(missingElement);
                    }

                    foreach (var customElement in missing)
                    {
                        olmMeasurement.CustomElements.Add(customElement);
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Returns the custom element collection of a single or bidirectional OLM reader object, or
        /// null for any other reader type.
        /// </summary>
        private static CustomElementCollection GetCustomElementCollection(IMeasurement selectedMeasurement)
        {
            CustomElementCollection customElements = null;
            switch (selectedMeasurement.MeasurementReaderObject)
            {
                case OlmBidirectionalMeasurement olmBidir:
                    customElements = olmBidir.CustomElements;
                    break;
                case OlmMeasurement olm:
                    customElements = olm.CustomElements;
                    break;
            }

            return customElements;
        }

        /// <summary>
        /// Rewrites the first physical fiber characteristic of every OTDR parameter for the given
        /// size. It makes no change when the measure is not an OlmMeasurement or the size string is
        /// not one of the three cases.
        /// </summary>
        private void UpdateFiberSizeToTrace(string fiberSizeValue, bool resetToDefault, Measure measure)
        {
            var olmMeasure = measure as OlmMeasurement;
            if (olmMeasure == null)
                return;
            foreach (var otdrParameters in olmMeasure.OtdrParameters)
            {
                switch (fiberSizeValue)
                {
                    case "9 µm":
                    {
                        // With resetToDefault, the characteristic is rebuilt from the parameter's
                        // wavelength and the fiber code, discarding any values it held before. The
                        // FiberCode assignment after the if runs in both cases.
                        if (resetToDefault)
                            otdrParameters.PhysicalFiberCharacteristics[0] = new PhysicalFiberCharacteristics(
                                otdrParameters.Wavelength,
                                FiberCode.SingleMode)
                            {
                                FiberCode = FiberCode.SingleMode
                            };
                        otdrParameters.PhysicalFiberCharacteristics[0].FiberCode = FiberCode.SingleMode;
                        break;
                    }

                    case "50 µm":
                    {
                        if (resetToDefault)
                        {
                            otdrParameters.PhysicalFiberCharacteristics[0] = new PhysicalFiberCharacteristics(
                                otdrParameters.Wavelength,
                                FiberCode.MultiMode50)
                            {
                                FiberCode = FiberCode.MultiMode50
                            };
                            // Only the 50 µm reset also sets the fiber code of UnitA.
                            olmMeasure.UnitA.FiberCode = FiberCode.MultiMode50;
                        }

                        otdrParameters.PhysicalFiberCharacteristics[0].FiberCode =
                            FiberCode.MultiMode50;
                        break;
                    }

                    case "62.5 µm":
                    {
                        if (resetToDefault)
                            otdrParameters.PhysicalFiberCharacteristics[0] = new PhysicalFiberCharacteristics(
                                otdrParameters.Wavelength,
                                FiberCode.MultiMode62_5)
                            {
                                FiberCode = FiberCode.MultiMode62_5
                            };
                        otdrParameters.PhysicalFiberCharacteristics[0].FiberCode =
                            FiberCode.MultiMode62_5;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns false for null or for a measurement without OTDR parameters. A bidirectional
        /// measurement is judged by its A to B direction.
        /// </summary>
        private bool IsMultiModeMeasurement(Measure olmMeasure)
        {
            var retVal = false;
            if (olmMeasure != null)
            {
            
                    switch (olmMeasure)
                    {
                        case OlmMeasurement olmMeasure1:
                        {
                        if (olmMeasure1.OtdrParameters.Count > 0)
                        {
                            // For a UPC trace, only the first parameter's first characteristic
                            // decides. For other trace types, one multimode parameter is enough to
                            // return true.
                            if (olmMeasure1.OtdrTraceType.Equals(OtdrTraceType.UPC))
                                retVal = olmMeasure1.OtdrParameters[0].PhysicalFiberCharacteristics[0].IsMultiMode;
                            else if (olmMeasure1.OtdrParameters.Any(otdrParam =>
                                         otdrParam.PhysicalFiberCharacteristics[0].IsMultiMode))
                                retVal = true;
                        }

                        break;
                        }

                        case OlmBidirectionalMeasurement bidirectionalMeasure:
                        return IsMultiModeMeasurement(bidirectionalMeasure.MeasurementAB);
                    }
                }

            return retVal;
        }

        /// <summary>
        /// Adds the element only when no element in the collection has the same name; the
        /// comparison is exact and case-sensitive.
        /// </summary>
        void AddCustomIfNotAvailable(CustomElement customElement, CustomElementCollection collection)
        {
            if (!CheckCustomElementNameAlreadyExist(collection, customElement))
                collection.Add(customElement);
        }

        /// <summary>
        /// Compares names with ordinal equality and ignores Type, unlike CustomElementComparer,
        /// which also matches Type and ignores case.
        /// </summary>
        bool CheckCustomElementNameAlreadyExist(CustomElementCollection collection, CustomElement customElement)
            => collection.Any(custom => custom.Name == customElement.Name);

        /// <summary>
        /// Two elements are equal when both are non-null, share the same Type and have names that
        /// are equal under a case-insensitive comparison in the current culture; two nulls compare
        /// as unequal.
        /// </summary>
        class CustomElementComparer : IEqualityComparer<CustomElement>
        {
            public bool Equals(CustomElement x, CustomElement y)
            {
                if ((y != null) && (x != null) && (x.Type == y.Type) && string.Equals(x.Name, y.Name, StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// The hash uses only the case-insensitive name, with null treated as empty, so
            /// elements that Equals accepts always share a hash code.
            /// </summary>
            public int GetHashCode(CustomElement obj)
            {
                return StringComparer.CurrentCultureIgnoreCase.GetHashCode(obj.Name ?? string.Empty);
            }
        }

        /// <summary>
        /// Copies the iCERT link-loss settings from the configuration to the measurement when their
        /// fiber types are compatible. On a mismatch, it passes both ref flags to
        /// OlmServices.DisplayWrongConfigMessage together with a unit name for the message.
        /// </summary>
        void ApplyCertificationThresholds(ref bool isOkToAll, OlmMeasurement olmConfigMeasure,
            ref bool updateCertConfig, IMeasurement selectedMeasurement)
        {
            if (selectedMeasurement.MeasurementReaderObject is OlmMeasurement)
            {
                OlmMeasurement olmMeasurement = selectedMeasurement.MeasurementReaderObject as OlmMeasurement;
                // Each side tests whether its FiberTypes flags all lie within MultiMode50 | OM1;
                // the measurement side also passes when it is not multimode. The settings apply
                // when both sides give the same answer or the configuration has no fiber types.
                // For example, a multimode measurement whose flags fit the mask and a
                // configuration with a flag outside it give true versus false, which counts as a
                // mismatch.
                if ((olmMeasurement != null && ((olmMeasurement.FiberTypes & (FiberTypes.MultiMode50 | FiberTypes.OM1)) == olmMeasurement.FiberTypes || !IsMultiModeMeasurement(olmMeasurement))) == ((olmConfigMeasure.FiberTypes & (FiberTypes.MultiMode50 | FiberTypes.OM1)) == olmConfigMeasure.FiberTypes) ||
                    olmConfigMeasure.FiberTypes == FiberTypes.None)
                {
                    // Settings are copied only when the configuration is iCERT and the measurement
                    // is iCERT as well.
                    if (olmConfigMeasure.IsiCERT && olmMeasurement != null &&
                        olmMeasurement.IsiCERT == olmConfigMeasure.IsiCERT)
                    {
                        olmMeasurement.Thresholds.Names = olmConfigMeasure.Thresholds.Names;
                        olmMeasurement.NumberOfConnectorsUsedForMaximumLinkLoss =
                            olmConfigMeasure.NumberOfConnectorsUsedForMaximumLinkLoss;
                        olmMeasurement.NumberOfSplicesUsedForMaximumLinkLoss =
                            olmConfigMeasure.NumberOfSplicesUsedForMaximumLinkLoss;
                        SetFiberType(olmConfigMeasure, olmMeasurement);
                    }
                }
                else
                {
                    // The message names the test file when the measurement does not come from a
                    // job, and the job's test identifier otherwise.
                    string unitName = selectedMeasurement.JobFileDetails == null
                        ? Path.GetFileName(selectedMeasurement.TestFile.FileName)
                        : selectedMeasurement.JobFileDetails.TestIdentifierName;
                    OlmServices.DisplayWrongConfigMessage(ref isOkToAll, ref updateCertConfig, double.NaN, unitName);
                }
            }
            else
            {
                OlmBidirectionalMeasurement olmBidir =
                    selectedMeasurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                // Only the A to B direction is compared with the configuration. When the check
                // passes, the connector and splice counts and the fiber type are copied to both
                // directions.
                var isValidUnit =
                    (olmBidir != null &&
                     ((olmBidir.MeasurementAB.FiberTypes &
                       (FiberTypes.MultiMode50 | FiberTypes.OM1)) ==
                      olmBidir.MeasurementAB.FiberTypes || !IsMultiModeMeasurement(olmBidir))) ==
                    ((olmConfigMeasure.FiberTypes &
                      (FiberTypes.MultiMode50 | FiberTypes.OM1)) ==
                     olmConfigMeasure.FiberTypes) ||
                    olmConfigMeasure.FiberTypes == FiberTypes.None;

                if (isValidUnit)
                {
                    if (olmConfigMeasure.IsiCERT && olmBidir != null &&
                        olmBidir.MeasurementAB.IsiCERT == olmConfigMeasure.IsiCERT)
                    {
                        olmBidir.MeasurementAB.NumberOfConnectorsUsedForMaximumLinkLoss =
                            olmConfigMeasure.NumberOfConnectorsUsedForMaximumLinkLoss;
                        olmBidir.MeasurementAB.NumberOfSplicesUsedForMaximumLinkLoss =
                            olmConfigMeasure.NumberOfSplicesUsedForMaximumLinkLoss;
                        SetFiberType(olmConfigMeasure, olmBidir.MeasurementAB);

                        olmBidir.MeasurementBA.NumberOfConnectorsUsedForMaximumLinkLoss =
                            olmConfigMeasure.NumberOfConnectorsUsedForMaximumLinkLoss;
                        olmBidir.MeasurementBA.NumberOfSplicesUsedForMaximumLinkLoss =
                            olmConfigMeasure.NumberOfSplicesUsedForMaximumLinkLoss;
                        SetFiberType(olmConfigMeasure, olmBidir.MeasurementBA);
                    }
                }
                else
                {
                    string unitName = selectedMeasurement.JobFileDetails == null
                        ? Path.GetFileName(selectedMeasurement.TestFile.FileName)
                        : selectedMeasurement.JobFileDetails.TestIdentifierName;
                    OlmServices.DisplayWrongConfigMessage(ref isOkToAll, ref updateCertConfig, double.NaN, unitName);
                }
            }
        }

        /// <summary>
        /// Requires at least one OTDR parameter with a physical fiber characteristic on both
        /// measures. When the configuration has no fiber types, the measurement gets SingleMode or
        /// MultiMode depending on IsMonoMode; otherwise it copies the fiber types of the
        /// configuration.
        /// </summary>
        private static void SetFiberType(OlmMeasurement olmConfigMeasure, OlmMeasurement olmMeasurement)
        {
            if (olmConfigMeasure.OtdrParameters[0].PhysicalFiberCharacteristics[0].FiberTypes == FiberTypes.None)
                olmMeasurement.OtdrParameters[0].PhysicalFiberCharacteristics[0].FiberTypes =
                    olmMeasurement.IsMonoMode ? FiberTypes.SingleMode : FiberTypes.MultiMode;
            else
                olmMeasurement.OtdrParameters[0].PhysicalFiberCharacteristics[0].FiberTypes =
                    olmConfigMeasure.OtdrParameters[0].PhysicalFiberCharacteristics[0].FiberTypes;
        }

        #region Get Config File info

        /// <summary>
        /// Returns null when the path is null, empty, missing, or loads as null. Otherwise it
        /// returns the summary with the file's name and full path.
        /// </summary>
        public ConfigFileInfo GetInformation(string filePath)
        {
            ConfigFileInfo configInfo = null;
            if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
            {
                var olmData = OlmStorage.Load(filePath);
                if (olmData != null)
                {
                    configInfo = new ConfigFileInfo();
                    FetchInformation(olmData, configInfo);
                    configInfo.FileName = Path.GetFileName(filePath);
                    configInfo.FullFileName = filePath;
                }
            }

            return configInfo;
        }

        /// <summary>
        /// Every measure in the file writes to the same ConfigFileInfo, so when there are several
        /// measures, the last one that sets a field wins.
        /// </summary>
        void FetchInformation(OlmData olmData, ConfigFileInfo configInfo)
        {
            foreach (var olmMeasure in olmData.OlmMeasures)
            {
                // Fetch IDENTIFIERS
                if (olmMeasure.CustomIDConfigurationList != null)
                {
                    // Non-empty identifier names are listed once each, in their first-seen order,
                    // and joined with "; "; the names A, B, A give "A; B".
                    string identifiers = string.Empty;
                    List<string> processedCutomIds = new List<string>();
                    foreach (CustomIDConfiguration identifier in olmMeasure.CustomIDConfigurationList)
                    {
                        if (!String.IsNullOrEmpty(identifier.Name) && !processedCutomIds.Contains((identifier.Name)))
                        {
                            processedCutomIds.Add(identifier.Name);
                            identifiers += identifier.Name + "; ";
                        }
                    }

                    configInfo.IdentifierList = identifiers.TrimEnd(new[] { ';', ' ' });
                }

                // Fetch the splitter ratio
                if (olmMeasure.ExpectedLinkElements.Count != 0)
                {
                    // Each non-null link element adds one entry. A ratio of 8 on a 1 by N splitter
                    // gives "1:8", and 4 on a 2 by N splitter gives "2:4". A ratio of 0 gives
                    // "2:?" for a 2 by N splitter and the eighth entry of
                    // SplitterRatiosWithUnknownAndNone otherwise.
                    string splitterRatio = string.Empty;
                    foreach (var linkElement in olmMeasure.ExpectedLinkElements)
                    {
                        if (linkElement == null)
                            continue;
                        if (linkElement.SplitterRatio == 0)
                        {
                            if (linkElement.TwoByNSplitter)
                            {
                                splitterRatio += "2:?; ";
                            }
                            else
                            {
                                splitterRatio += CommonOlmConstants.SplitterRatiosWithUnknownAndNone[7] + "; ";
                            }
                        }
                        else if (linkElement.TwoByNSplitter)
                        {
                            splitterRatio += "2:" + linkElement.SplitterRatio.ToString() + "; ";
                        }
                        else
                        {
                            splitterRatio += "1:" + linkElement.SplitterRatio.ToString() + "; ";
                        }
                    }

                    // Trailing semicolons and spaces are trimmed, removing the separator left
                    // after the last entry.
                    configInfo.SplitterRatio = splitterRatio.TrimEnd(new[] { ';', ' ' });
                }

                // Fetch other info
                configInfo.Port = olmMeasure.IsMultiMode ? "MM" : "SM";
                // The threshold name and the iCERT flag are taken directly from the measure.
                configInfo.ThresholdName = olmMeasure.Thresholds.Name;
                configInfo.IsICert = olmMeasure.IsiCERT;
            }
        }

        #endregion

        #endregion
    }
}
