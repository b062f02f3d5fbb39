/*
 * Keeps one lazily created instance, which checks a reference file and the selected measurements
 * before applying the reference as a template. It collects the reference's wavelengths and refuses
 * with a message when tunable or CWDM/DWDM traces are involved. Otherwise it shows the
 * OtdrReferenceTemplate dialog and applies the template only on OK.
 */
using Ralsanex.FastReporter.Common.Events;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrPlug.UI;
using Ralsanex.Otdr;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.OtdrPlug
{
    /// <summary>
    /// Note: TemplateAnalysis is Singleton Class
    /// </summary>
    public class TemplateAnalysis
    {
        #region Private Members

        private static TemplateAnalysis templateAnalysis;
        #endregion
        #region Constructor
        private TemplateAnalysis()
        {
        }
        /// <summary>
        /// The first call creates the instance, and every later call returns that same object.
        /// </summary>
        internal static TemplateAnalysis CreateTemplateInstance()
        {
            if (templateAnalysis == null)
            {
                templateAnalysis = new TemplateAnalysis();
            }
            return templateAnalysis;
        }
        #endregion
        #region Internal Methods
        internal void DoTemplateAnalysis(List<ITestFile> selectedFiles, ITestFile referenceFile) {
            // Nothing happens when there is no reference file or the selection is empty.
            if (referenceFile != null && selectedFiles.Count > 0) {
                var isDwdmMeasPresent = OtdrFileProcessing.AreDwdmMeasurementsPresent(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
                var isCwdmMeasPresent = OtdrFileProcessing.AreCwdmMeasurementsPresent(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
                var hasTunableWavelength = false;
                var isReferenceCwdmMesDefined = OtdrFileProcessing.AreCwdmMeasurementsPresent(referenceFile.Measurements);
                var listItem = new List<WavelengthItem>();


                // Wavelengths are gathered only when the reference holds OtdrData and no selected
                // measurement is CWDM or DWDM; otherwise listItem stays empty.
                if (referenceFile.DataReaderObject is OtdrData otdrData && !(isDwdmMeasPresent || isCwdmMeasPresent)) {
                    // Bidirectional traces are read only when the reference has no single-pulse
                    // traces.
                    if(otdrData.SinglePulseTraces.Count > 0) {
                        foreach (var trace in otdrData.SinglePulseTraces) {
                            hasTunableWavelength = hasTunableWavelength || trace.TunableWavelength;
                            var wavelengthItem = new WavelengthItem {
                                ItemValue = trace.Wavelength,
                                Description = (trace.Wavelength*Math.Pow(10, 9)).ToString("F0") + @" " + Resource.nm
                            };
                            listItem.Add(wavelengthItem);
                        }
                    }
                    else if(otdrData.BidirectionalTraces.Count > 0) {
                        foreach (var trace in otdrData.BidirectionalTraces) {
                            hasTunableWavelength = hasTunableWavelength || ((SinglePulseTrace)trace.TraceAB).TunableWavelength || ((SinglePulseTrace)trace.TraceBA).TunableWavelength;
                            var wavelengthItem = new WavelengthItem {
                                ItemValue = trace.Wavelength,
                                Description = (trace.Wavelength * Math.Pow(10, 9)).ToString("F0") + @" " + Resource.nm
                            };
                            listItem.Add(wavelengthItem);
                        }
                    }
                }

                // Any tunable wavelength, or any CWDM/DWDM trace in the reference or the
                // selection, stops the process with a message before the dialog is shown.
                if (hasTunableWavelength || isReferenceCwdmMesDefined || isDwdmMeasPresent || isCwdmMeasPresent) {
                    MessageBox.Show(ServiceRepository.MainFormService, Resource.Message_ApplyReferenceAsTemplateDWDM, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (listItem.Count > 0) {
                    // The dialog is disposed after use, and the template is applied only if the
                    // user confirms with OK.
                    using (var referenceTemplate = new OtdrReferenceTemplate(listItem, selectedFiles, referenceFile)) {
                        if (referenceTemplate.ShowDialog(ServiceRepository.HaViewControllerService.MainForm) == DialogResult.OK) {
                            referenceTemplate.StartApplyAsRefTemplate();
                        }
                    }
                }
            }
        }
        #endregion
    }
}
