/*
 * This partial class handles iOLM measurements in the reporter, reading the measurement's reader
 * object, which is either a unidirectional OlmMeasurement or an OlmBidirectionalMeasurement. It
 * decides whether bidirectional file creation may run and whether its files-window menu item
 * shows, then starts the creation. It pairs each used custom element with threshold items whose
 * name holds that element's name after the first ";", and writes edited items back into the reader
 * object's named OTDR thresholds by position. It also copies a selected link element onto the
 * other selected measurements, switching some of them to Tx for the add and restoring them
 * afterwards.
 */
using Ralsanex.Catalog.Optical.CuIf;
using Ralsanex.FastReporter.AutoControls;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Base.UI;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.iOLM;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Interface;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.OLMPlug.Classes.UI;
using Ralsanex.FastReporter.OLMPlug.Helper;
using Ralsanex.FastReporter.OLMPlug.Ui;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.DialogUi.PromptLocationAndSettingUpdate;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.FastReporter.OtdrOlm.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.Ui;
using Ralsanex.FastReporter.OtdrOlm.Ui.Temp_Element_Creation;
using Ralsanex.FastReporter.OtdrOlm.Ui.UserProvidedInfo;
using Ralsanex.FastReporter.Plugins.TwoD_Loopback.Ui;
using Ralsanex.FastReporter.Plugins.TwoD_Loopback.Ui.Iolm;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.UI.Framework.Base;
using Ralsanex.Mxp.Module.Common.File_And_Measurement_Handling;
using Ralsanex.Mxp.Module.Iolm;
using Ralsanex.Mxp.Module.Iolm.Element_Handling;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Olm.UI.LinkView;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Olm.UI.LinkView.LinkViewData.Base;
using Ralsanex.Report.Module.Common;
using Ralsanex.Report.Module.Iolm;
using Ralsanex.Umm.Report.Module.iOLM;
using Ralsanex.Units.Conversion.Result.ConversionClasses.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FastReporter.HaController.Classes;
using IOLM = Ralsanex.FastReporter.iOLM;
using TestLink = Ralsanex.FastReporter.LinkViewData.LinkViewData;

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    static internal partial class OlmFileProcessing
    {
        /// <summary>
        /// Returns the Thresholds of the reader object when it is an OlmMeasurement or an
        /// OlmBidirectionalMeasurement. For any other reader type, or a null reader, neither type
        /// test passes and the result stays null, so callers must handle null.
        /// </summary>
        internal static Thresholds GetMeasurementOriginalThresholds(IMeasurement measurement)
        {
            Thresholds originalThresholds = null;

            if (measurement.MeasurementReaderObject is OlmMeasurement)
            {
                originalThresholds = (measurement.MeasurementReaderObject as OlmMeasurement).Thresholds;
            }
            else if (measurement.MeasurementReaderObject is OlmBidirectionalMeasurement)
            {
                originalThresholds = (measurement.MeasurementReaderObject as OlmBidirectionalMeasurement).Thresholds;
            }
            return originalThresholds;
        }

        /// <summary>
        /// Provides the spiltter ratio in MxP
        /// </summary>
        /// <param name="splitterRatio">Splitter ratio</param>
        /// <param name="twoByNSplitter">true if is 2xN Splitter else false</param>
        internal static string GetSplitterRatio(int splitterRatio, bool twoByNSplitter)
        {
            // A ratio of zero stands for no known ratio and is handled apart for each splitter
            // kind. For example (8, false) gives "1:8" and (0, false) gives "1:?", while (4, true)
            // gives "2:4" and (0, true) gives "2:2".
            if (twoByNSplitter)
            {
                if (splitterRatio == 0)
                {
                    return "2:" + "2";
                }
                else
                {
                    return "2:" + splitterRatio;
                }
            }
            else
            {
                if (splitterRatio == 0)
                {
                    return "1:" + "?";
                }
                else
                {
                    return "1:" + splitterRatio;
                }
            }
        }

        /// <summary>
        /// Only the Full product edition can create files; any other edition shows the activation
        /// dialog, which is given the trial-expired state. Even in Full mode, creation runs only
        /// when elements are matched by position; any other matching method shows an informational
        /// message instead.
        /// </summary>
        internal static void createBidirFile_Click(object sender, EventArgs e)
        {
            if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ProductEditionMode.Full)
            {
                if (OlmProperties.CreateInstance().ElementMatchingMethod == LinkViewData.LinkViewData.MatchingType.ByPosition)
                    CreateBidrectionalFiles();
                else
                    System.Windows.Forms.MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, Ralsanex.FastReporter.iOLM.Properties.Resources.Meesage_OperationNotAllowedforMatchByNumber, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            else
            {
                Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog ActivateFeaturesMessageDialog = new Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                ActivateFeaturesMessageDialog.ShowMessage();
            }
        }

        /// <summary>
        /// Does nothing when no file is selected in the files window. Without raw data it only
        /// shows a message. Otherwise the bidirectional utilities service fills the A-to-B and
        /// B-to-A measurement lists through out parameters, and the analysis is run on them
        /// together with the matched measurements from the match window.
        /// </summary>
        internal static void CreateBidrectionalFiles()
        {
            if (((IFilesSelectionService)ServiceRepository.FilesWindowServices).SelectedFiles.Count > 0)
            {
                if (IsRawDataPresentInFile(false))
                {
                    List<IMeasurement> aMeasurements;
                    List<IMeasurement> bMeasurements;
                    ServiceRepository.FastReporterHaService.GetService<IOlmBidirUtilities>().GetAbBaDirectionMeasurements(out aMeasurements, out bMeasurements);

                    BiDirectionAnalysis analyzer = new BiDirectionAnalysis();
                    // The B-direction list is passed first and the A-direction list second, so
                    // keep this order if the call changes.
                    analyzer.DoBidirectionalAnalysis(bMeasurements, aMeasurements, ((IMatchingDataService)ServiceRepository.MatchWindowServices).MatchedMeasurements);

                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(ServiceRepository.MainformService, Ralsanex.FastReporter.iOLM.Properties.Resources.Message_RawDataNotPresent, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }

        }

        /// <summary>
        /// Checks in order. Any selected unbalanced splitter measurement blocks creation. At least
        /// two iOLM measurements must be selected, and every selected measurement must be iOLM. For
        /// example, two "iOLM" plus one "iOLM BDR" selection passes the count of two but fails the
        /// all-iOLM test, so the result is false.
        /// </summary>
        internal static bool IsCreateBidirectionalAllowed()
        {
            if (IsUnbalancedSplitterMeasurementSelected())
            {
                return false;
            }
            if (MeasurementWindowService.SelectedMeasurements.Where(m => m.MeasurementType == "iOLM").Count() <= 1)
            {
                return false;
            }

            return ServiceRepository.MeasurementWindowServices.SelectedMeasurements.TrueForAll(m => m.MeasurementType == "iOLM");
        }

        internal static bool IsUnbalancedSplitterMeasurementSelected()
        {
            return ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Any(IsUnbalancedSplitterMeasurement);
        }

        /// <summary>
        /// True only when the measurement is an OlmMeasurment whose reader object is an
        /// OlmMeasurement, and that measurement either carries an empty unbalanced splitter
        /// sequence or has at least one topology link element. A null Topology or LinkElements
        /// makes the lifted comparison with zero false, and any other measurement type gives false.
        /// </summary>
        internal static bool IsUnbalancedSplitterMeasurement(IMeasurement measurement)
        {
            if (measurement is OlmMeasurment olmMeasurement && measurement.MeasurementReaderObject is OlmMeasurement olmReaderObjectMeasurement)
            {
                return olmMeasurement.IsEmptyUnbalancedSplitterSequence || olmReaderObjectMeasurement.Topology?.LinkElements?.Count > 0;
            }

            return false;
        }

        #region To check if file is selected to enable / disable the 'Create bidirectional file' option in menu
        /// <summary>
        /// Looks up the context-menu item by its key "Create bidirectional file". When creation is
        /// allowed the item is shown, but it is enabled only when CanCreateFtTx returns false for
        /// the current settings. When creation is not allowed the item is hidden and disabled.
        /// </summary>
        internal static void EnableCreateOlmBidirectionalFileMenu()
        {
            if (OlmFileProcessing.IsCreateBidirectionalAllowed())
            {
                ((IDockWindowServices)ServiceRepository.FilesWindowServices).DockWindowContextMenu.Items["Create bidirectional file"].Visible = true;
                ((IDockWindowServices)ServiceRepository.FilesWindowServices).DockWindowContextMenu.Items["Create bidirectional file"].Enabled = !TargetMeasurementUtility.CanCreateFtTx(ServiceRepository.OlmSettings, OlmProperties.CreateInstance());
            }
            else
            {
                ((IDockWindowServices)ServiceRepository.FilesWindowServices).DockWindowContextMenu.Items["Create bidirectional file"].Visible = false;
                ((IDockWindowServices)ServiceRepository.FilesWindowServices).DockWindowContextMenu.Items["Create bidirectional file"].Enabled = false;
            }
        }
        #endregion To check if file is selected to enable / disable the 'Create bidirectional file' option in menu

        #region Get Used Custom Elements

        /// <summary>
        /// Reads the custom elements from the bidirectional reader when the direction is Bidir and
        /// from the unidirectional reader otherwise. It keeps, in their original order, only those
        /// that OlmBaseService.CheckIfElementExist reports as present in the measurement. The
        /// result is a new collection and may be empty.
        /// </summary>
        internal static CustomElementCollection GetUsedCustomElements(IMeasurement measurement)
        {
            CustomElementCollection usedCustomElements = new CustomElementCollection();
            foreach (CustomElement customElement in measurement.Direction == MeasurementDirection.Bidir ? (measurement.MeasurementReaderObject as OlmBidirectionalMeasurement).CustomElements : (measurement.MeasurementReaderObject as OlmMeasurement).CustomElements)
            {
                if (OlmBaseService.CheckIfElementExist(customElement, measurement))
                    usedCustomElements.Add(customElement);

            }

            return usedCustomElements;
        }
        #endregion

        #region Get Used Custom ELements And Its Threshold items
        /// <summary>
        /// Each used custom element gets an entry, even when no item matches, so an element of
        /// another type maps to an empty collection. An item matches when its name contains a
        /// threshold resource key followed by ";" and the text after the first ";" equals the
        /// element name. UpdateCustomElementThresholds later reads these collections by index.
        /// </summary>
        internal static Dictionary<CustomElement, ThresholdItemCollection> GetCustomELementAndItsThresholdItems(IMeasurement measurement)
        {
            CustomElementCollection usedCustomELements = GetUsedCustomElements(measurement);
            Dictionary<CustomElement, ThresholdItemCollection> customElementsWithThresholdItems = new Dictionary<CustomElement, ThresholdItemCollection>();
            if (usedCustomELements != null && usedCustomELements.Count > 0)
            {
                foreach (CustomElement customELement in usedCustomELements)
                {
                    ThresholdItemCollection thresholds = new ThresholdItemCollection();
                    switch (customELement.Type)
                    {
                        // For splices at most one item is kept, because the loop stops at the
                        // first loss item of any of the three splice kinds that names this
                        // element.
                        case LinkElementType.Splice:
                            foreach (ThresholdItem item in measurement.MeasurementThresholds)
                            {
                                if (item.Name.Contains(Resources.MAXIMUM_SPLICE_LOSS + ";") || item.Name.Contains(Resources.MAXIMUM_CONFIG_SPLICE_LOSS + ";") ||
                                    item.Name.Contains(Resources.MAXIMUM_BIDIR_SPLICE_LOSS + ";"))
                                {
                                    // For a name such as "<key>;Splice A", splitting on ";" gives
                                    // "Splice A" at index 1, and that is compared with the element
                                    // name.
                                    if (item.Name.Split(";".ToCharArray())[1].Equals(customELement.Name))
                                    {
                                        thresholds.Add(item);
                                        break;
                                    }
                                }

                            }
                            break;
                        // For connectors, loss items of the three connector kinds and reflectance
                        // items that name this element are gathered in the order found in
                        // MeasurementThresholds.
                        case LinkElementType.Connector:
                            foreach (ThresholdItem item in measurement.MeasurementThresholds)
                            {
                                if (item.Name.Contains(Resources.MAXIMUM_CONNECTOR_LOSS + ";") || item.Name.Contains(Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS + ";") ||
                                    item.Name.Contains(Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS + ";"))
                                {
                                    if (item.Name.Split(";".ToCharArray())[1].Equals(customELement.Name))
                                        thresholds.Add(item);
                                }

                                if (item.Name.Contains(Resources.MAXIMUM_CONNECTOR_REFLECTANCE + ";") && item.Name.Split(";".ToCharArray())[1].Equals(customELement.Name))
                                    thresholds.Add(item);
                                // The check comes after both adds, so the scan stops once two
                                // items are gathered. This is usually one loss item and one
                                // reflectance item, but two matching items of the same kind would
                                // also end it.
                                if (thresholds.Count == 2)
                                    break;
                            }
                            break;
                        // For couplers, loss and reflectance items that name this element are
                        // gathered in the order found, up to two.
                        case LinkElementType.Coupler:
                            foreach (ThresholdItem item in measurement.MeasurementThresholds)
                            {
                                if (item.Name.Contains(Resources.MAXIMUM_COUPLER_LOSS + ";") || item.Name.Contains(Resources.MAXIMUM_COUPLER_REFLECTANCE + ";"))
                                {
                                    if (item.Name.Split(";".ToCharArray())[1].Equals(customELement.Name))
                                        thresholds.Add(item);
                                }

                                if (thresholds.Count == 2)
                                    break;
                            }
                            break;
                        // For splitters, loss and reflectance items that name this element are
                        // gathered the same way, up to two.
                        case LinkElementType.Splitter:
                            foreach (ThresholdItem item in measurement.MeasurementThresholds)
                            {
                                if (item.Name.Contains(Resources.MAXIMUM_SPLITTER_LOSS + ";") || item.Name.Contains(Resources.MAXIMUM_SPLITTER_REFLECTANCE + ";"))
                                {
                                    if (item.Name.Split(";".ToCharArray())[1].Equals(customELement.Name))
                                        thresholds.Add(item);
                                }

                                if (thresholds.Count == 2)
                                    break;
                            }
                            break;
                    }
                    // The element is stored even when its collection stays empty, so the
                    // dictionary has as many entries as there are used custom elements.
                    customElementsWithThresholdItems.Add(customELement, thresholds);
                }
            }
            return customElementsWithThresholdItems;
        }
        #endregion

        #region Update Custom Element Thresholds

        /// <summary>
        /// Writes edited items back into the Thresholds of the measurement's reader object in
        /// place, picking the bidirectional or unidirectional reader by direction. For each element
        /// it scans every OTDR basic threshold. Named thresholds whose name equals the text after
        /// the first ";" of the chosen item take that item's apply flag and fail value.
        /// </summary>
        internal static void UpdateCustomElementThresholds(Dictionary<CustomElement, ThresholdItemCollection> customELementsThresholds, IMeasurement measurement)
        {
            foreach (KeyValuePair<CustomElement, ThresholdItemCollection> pair in customELementsThresholds)
            {
                CustomElement element = pair.Key;
                ThresholdItemCollection thresholdItems = pair.Value;
                Thresholds originalThresholds = null;

                if (measurement.Direction == MeasurementDirection.Bidir)
                {
                    originalThresholds = (measurement.MeasurementReaderObject as OlmBidirectionalMeasurement).Thresholds;
                }
                else
                {
                    originalThresholds = (measurement.MeasurementReaderObject as OlmMeasurement).Thresholds;
                }

                // Only splices and couplers have their own branches. Connectors, splitters and
                // every other type use the default branch, which updates the connector loss and
                // connector reflectance lists.
                switch (element.Type)
                {
                    case LinkElementType.Splice:
                        foreach (Ralsanex.Otdr.Threshold.BasicThreshold basicThreshold in originalThresholds.Otdr)
                        {
                            Ralsanex.Otdr.Threshold.BasicThreshold basicThresh = basicThreshold as Ralsanex.Otdr.Threshold.BasicThreshold;
                            if (basicThresh.NamedSpliceLoss != null && basicThresh.NamedSpliceLoss.Count > 0)
                            {
                                // The splice branch reads the first gathered item, so the
                                // collection built for a splice needs at least one item whenever
                                // named splice losses exist.
                                ThresholdItem item = thresholdItems[0];
                                String[] arraythreshold = item.Name.Split(";".ToCharArray());
                                // Every splice threshold whose name matches is updated, not only
                                // the first one.
                                foreach (Ralsanex.Otdr.Threshold.NamedThreshold spliceThreshold in basicThresh.NamedSpliceLoss.Where(spliceThreshold => spliceThreshold.Name.Equals(arraythreshold[1])))
                                {
                                    // IsApply.Value and FailValue.Value are cast to bool and
                                    // double, so they must hold values of exactly those types.
                                    spliceThreshold.Value.Applicable = (bool)item.IsApply.Value;
                                    spliceThreshold.Value.Fail = (double)item.FailValue.Value;
                                }
                            }
                        }
                        break;
                    case LinkElementType.Coupler:

                        foreach (Ralsanex.Otdr.Threshold.BasicThreshold basicThreshold in originalThresholds.Otdr)
                        {
                            Ralsanex.Otdr.Threshold.BasicThreshold basicThresh = basicThreshold as Ralsanex.Otdr.Threshold.BasicThreshold;
                            if (basicThresh.NamedCouplerLoss != null && basicThresh.NamedCouplerLoss.Count > 0)
                            {
                                // Index 0 is the item gathered first for this coupler and is
                                // applied to the coupler loss list.
                                ThresholdItem item = thresholdItems[0];
                                String[] arraythreshold = item.Name.Split(";".ToCharArray());
                                foreach (Ralsanex.Otdr.Threshold.NamedThreshold couplerThreshold in basicThresh.NamedCouplerLoss)
                                {
                                    if (couplerThreshold.Name.Equals(arraythreshold[1]))
                                    {
                                        couplerThreshold.Value.Applicable = (bool)item.IsApply.Value;
                                        couplerThreshold.Value.Fail = (double)item.FailValue.Value;
                                    }
                                }

                            }
                            if (basicThresh.NamedCouplerReflectance != null && basicThresh.NamedCouplerReflectance.Count > 0)
                            {
                                // Index 1 is the second item gathered and is applied to the
                                // coupler reflectance list. This relies on the pairing method
                                // finding the loss item before the reflectance item.
                                ThresholdItem item = thresholdItems[1];
                                String[] arraythreshold = item.Name.Split(";".ToCharArray());
                                foreach (Ralsanex.Otdr.Threshold.NamedThreshold couplerThreshold in basicThresh.NamedCouplerReflectance)
                                {
                                    if (couplerThreshold.Name.Equals(arraythreshold[1]))
                                    {
                                        couplerThreshold.Value.Applicable = (bool)item.IsApply.Value;
                                        couplerThreshold.Value.Fail = (double)item.FailValue.Value;
                                    }
                                }

                            }
                        }

                        break;
                    // For connectors and any other type, index 0 goes to the connector loss list
                    // and index 1 to the reflectance list, in the order the pairing method found
                    // them.
                    default:
                        foreach (Ralsanex.Otdr.Threshold.BasicThreshold basicThreshold in originalThresholds.Otdr)
                        {
                            Ralsanex.Otdr.Threshold.BasicThreshold basicThresh = basicThreshold as Ralsanex.Otdr.Threshold.BasicThreshold;
                            if (basicThresh.NamedConnectorLoss != null && basicThresh.NamedConnectorLoss.Count > 0)
                            {
                                ThresholdItem item = thresholdItems[0];
                                String[] arraythreshold = item.Name.Split(";".ToCharArray());
                                foreach (Ralsanex.Otdr.Threshold.NamedThreshold connectorThreshold in basicThresh.NamedConnectorLoss)
                                {
                                    if (connectorThreshold.Name.Equals(arraythreshold[1]))
                                    {
                                        connectorThreshold.Value.Applicable = (bool)item.IsApply.Value;
                                        connectorThreshold.Value.Fail = (double)item.FailValue.Value;
                                    }
                                }

                            }
                            if (basicThresh.NamedReflectance != null && basicThresh.NamedReflectance.Count > 0)
                            {
                                ThresholdItem item = thresholdItems[1];
                                String[] arraythreshold = item.Name.Split(";".ToCharArray());
                                foreach (Ralsanex.Otdr.Threshold.NamedThreshold connectorThreshold in basicThresh.NamedReflectance)
                                {
                                    if (connectorThreshold.Name.Equals(arraythreshold[1]))
                                    {
                                        connectorThreshold.Value.Applicable = (bool)item.IsApply.Value;
                                        connectorThreshold.Value.Fail = (double)item.FailValue.Value;
                                    }
                                }

                            }
                        }
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Copies the first selected element onto every selected measurement that does not already
        /// contain it. The operation needs basic-mode permission and by-position matching;
        /// otherwise it shows the match-by-number message. Some measurements are switched to Tx for
        /// the add, and their original direction is restored after the graph is refreshed.
        /// </summary>
        internal static void AddtoOtherMeasurement()
        {
            if (BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, true))
            {
                if (OlmProperties.CreateInstance().ElementMatchingMethod == LinkViewData.LinkViewData.MatchingType.ByPosition)
                {
                // Records each measure switched to Tx together with its original direction, so the
                // directions can be restored at the end.
                Dictionary<Measure, LocationsDirection> flippedMeasures = new Dictionary<Measure, LocationsDirection>();

                // The analyzers and the values below start empty. They are passed by ref to the
                // add helpers, so whatever one call sets is carried into the next measurement's
                // call.
                LinkAnalysis currentOlmLinkAnalyser = null;
                BidirectionalLinkAnalysis currentBidirLinkAnalyzer = null;

                string std = string.Empty;
                double slt = 0, srt = 0;

                List<IMeasurement> measurementsToProcess = new List<IMeasurement>();

                ElementSectionManagementModel model = ElementSectionManagementModel.CreateInstance();
                LinkElement linkElement = null;
                IElement selectedElement = null;
                // Read once, so every measurement in this run follows the same reverted state.
                bool allLinkElementReverted = TargetMeasurementUtility.TargetMeasurements.AllLinkElementReverted;
                if (model.SelectionDetails.SelectedElementList != null)
                {
                    // Only the first element of the selection is used.
                    selectedElement = model.SelectionDetails.SelectedElementList[0];
                    // Works on a copy, so the position computed below does not change the selected
                    // element's own link element.
                    linkElement = GetElementDetails(selectedElement.OriginalLinkElement);
                    // The flip and position steps apply only when the primary measurement is an
                    // OlmMeasurement; for any other type the copy keeps its original position.
                    var measure = selectedElement.MeasurementPair.PrimaryMeasurement as OlmMeasurement;
                    if(measure != null)
                    {
                        var olmMeasurement = (OlmMeasurement)measure;
                        if (allLinkElementReverted)
                        {
                            if (olmMeasurement.TestMetadata.FiberInformation.LocationsDirection != LocationsDirection.Tx)
                            {
                                // The original direction is stored before it is overwritten with
                                // Tx.
                                flippedMeasures.Add(olmMeasurement, olmMeasurement.TestMetadata.FiberInformation.LocationsDirection);
                                olmMeasurement.TestMetadata.FiberInformation.LocationsDirection = LocationsDirection.Tx;
                            }
                        }
                        // After a flip the direction is Tx, so when all link elements are reverted
                        // the insert position is always recomputed for the target measurements.
                        if (olmMeasurement.TestMetadata.FiberInformation != null && olmMeasurement.TestMetadata.FiberInformation.LocationsDirection == LocationsDirection.Tx)
                        {
                            linkElement.Position = AddElementDecider.GetElementPositionToAdd(olmMeasurement, linkElement, TargetMeasurementUtility.TargetMeasurements);
                        }
                    }
                }
                // When the selection list is null nothing has been flipped yet, so returning here
                // leaves no direction to restore.
                if (selectedElement == null)
                    return;
                // These are the elements on the selected element's cable node. A measurement that
                // is the primary measurement of any of them already holds the element and is
                // skipped.
                TestLink.ElementList testlink = selectedElement.CableElementDetails.Node.Value;

                foreach (IMeasurement measurement in ((IMeasurementSelectionService)ServiceRepository.MeasurementWindowServices).SelectedMeasurements)
                {
                    bool isValidMeasurementToAdd = false;

                        foreach (IBaseElement element in testlink)
                        {
                            // Bidirectional measurements are compared through their bidirectional
                            // reader object, and all other types through the unidirectional
                            // reader.
                            if (measurement.MeasurementType == "iOLM BDR")
                            {
                                OlmBidirectionalMeasurement bidirMeasurement = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                                if ((bidirMeasurement != null) && (element.MeasurementPair.PrimaryMeasurement.Equals(bidirMeasurement)))
                                {
                                    isValidMeasurementToAdd = true;
                                    break;
                                }
                            }
                            else
                            {
                                OlmMeasurement uniMeasurement = measurement.MeasurementReaderObject as OlmMeasurement;
                                if ((uniMeasurement != null) && (element.MeasurementPair.PrimaryMeasurement.Equals(uniMeasurement)))
                                {
                                    // A unidirectional match counts as already present unless the
                                    // element is a splitter and the measurement is multimode. For
                                    // example, a multimode measurement that matches a splitter
                                    // element is still added to the list to process.
                                    if (linkElement.Type != LinkElementType.Splitter)
                                    {
                                        isValidMeasurementToAdd = true; break;
                                    }
                                    else if (!OtdrOlmConversionHelper.IsMultiModeMeasurement(uniMeasurement))
                                    {
                                        isValidMeasurementToAdd = true; break;
                                    }
                                }
                            }
                        }

                    // This condition is checking user selected target file, if user selected Ft File, they can add element to any measurement
                    // Update the direction argument, so distance values will be proper in graph
                    // As Flip and Revert always work on target measurment and we are not updating to file, it is not persisting
                    if (!isValidMeasurementToAdd)
                    {
                        // Make direction to tx if ft mode is on 
                        if (allLinkElementReverted && measurement.MeasurementType == "iOLM")
                        {
                            // Only measurements of type "iOLM" are switched to Tx here, and each
                            // one switched is recorded for restoring later.
                            OlmMeasurement currentMeasurement = measurement.MeasurementReaderObject as OlmMeasurement;

                            if (currentMeasurement.TestMetadata.FiberInformation.LocationsDirection != LocationsDirection.Tx)
                            {
                                flippedMeasures.Add(currentMeasurement, currentMeasurement.TestMetadata.FiberInformation.LocationsDirection);
                                currentMeasurement.TestMetadata.FiberInformation.LocationsDirection = LocationsDirection.Tx;
                            }
                        }
                        // Every measurement not already holding the element is queued, whether or
                        // not its direction was changed.
                        measurementsToProcess.Add(measurement);
                    }
                }
                // Set when any add helper returns true for a measurement, and then the graph is
                // refreshed only once after the loop.
                bool ismagicordering = false;
                foreach (IMeasurement measurement in measurementsToProcess)
                {
                    string SrcFile = string.Empty;
                    // Passes the measurement's identifier string to the add helper together with
                    // an empty source-file string, which the helper may fill through ref.
                    string keyValue = Ralsanex.FastReporter.Common.Utilities.GetIdentifiers(measurement as IMeasurement);
                    if (measurement.MeasurementType == "iOLM BDR")
                    {
                        OlmBidirectionalMeasurement biMeasurement = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                        // The same link element copy and the same shared ref state are passed for
                        // every measurement in the list.
                        if (addOniOLMBDRMeasurement(ref currentBidirLinkAnalyzer, ref std, ref slt, ref srt, biMeasurement, linkElement, keyValue, ref SrcFile))
                            ismagicordering = true;
                    }
                    else
                    {
                        // Every measurement that is not "iOLM BDR" goes to the unidirectional
                        // helper through its OlmMeasurement reader object.
                        OlmMeasurement uniMeasurement = measurement.MeasurementReaderObject as OlmMeasurement;
                        if (addOniOLMMeasurement(ref currentOlmLinkAnalyser, ref std, ref slt, ref srt, uniMeasurement, linkElement, keyValue, ref SrcFile))
                            ismagicordering = true;
                    }
                }

                if (ismagicordering)
                {
                    // The graph is updated and the element reselected before directions are
                    // reverted, so the display reflects the Tx direction used for adding.
                    UpdateGraphAndSelectElement(selectedElement);
                    // Set only when something was added; the smart template menu is flagged here
                    // for an update.
                    UpdateSmartTemplateMenu = true;
                }
                // Revert Direction if it is Tx Mode
                // Updating in internal memory(object) only after updating UI for proper flipping and adding element
                RevertMeasureDirectionForFtTx(flippedMeasures);
            }
        else
            System.Windows.Forms.MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, Ralsanex.FastReporter.iOLM.Properties.Resources.Meesage_OperationNotAllowedforMatchByNumber, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Creates a new LinkElement that carries only position, type, custom element name and
        /// splitter ratio. Any other property keeps the default of a new LinkElement, so a change
        /// to the copy leaves the source element untouched.
        /// </summary>
        internal static LinkElement GetElementDetails(LinkElement linkElement)
        {
            LinkElement newElement = new LinkElement();
            newElement.Position = linkElement.Position;
            newElement.Type = linkElement.Type;
            newElement.CustomElementName = linkElement.CustomElementName;
            newElement.SplitterRatio = linkElement.SplitterRatio;
            return newElement;
        }

    }
}
