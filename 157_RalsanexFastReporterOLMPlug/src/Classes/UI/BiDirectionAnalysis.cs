/*
 * Runs bidirectional creation for a set of matched A-to-B and B-to-A measurements.
 * DoBidirectionalAnalysis first collects the non-empty identifier strings from the matched
 * window's rows and asks IOlmBidirUtilities for matched file pairs. It then checks three things in
 * turn: both direction lists are non-empty, at least one pair was found, and the first measurement
 * on each side uses the same threshold set name. Any failed check shows an information message and
 * stops. When all pass, the pairs go to OlmBidirectionalCreationForm, which creates the results
 * either directly or after the user confirms its dialog, depending on a setting.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.iOLM.Interface;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.Common.UI;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.OLMPlug;

using Ralsanex.Olm;
using Ralsanex.Kernos;
using Ralsanex.FastReporter.OlmPlug.Properties;
using Settings = Ralsanex.FastReporter.OlmPlug.Properties.Settings;
using Resources = Ralsanex.FastReporter.iOLM.Properties.Resources;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI
{
    /// <summary>
    /// This class create bidirectional measurements
    /// </summary>
    public class BiDirectionAnalysis
    {
        /// <summary>
        /// Keys are row positions in the matched window; identifierIndex is not reset between
        /// calls, so a later call continues numbering where the previous one stopped.
        /// </summary>
        private readonly Dictionary<int, string> fileIdentifierDictionary = new Dictionary<int, string>();
        private List<MatchedFilePair> biDirectionalFilePathList;
        private int identifierIndex;

        /// <summary>
        ///     Do bi-directional analysis
        /// </summary>
        /// <param name="abDirectionMeasurements">between measurements</param>
        /// <param name="baDirectionMeasurements">between measurements</param>
        /// <param name="matchedDataTable">matched data table</param>
        internal void DoBidirectionalAnalysis(List<IMeasurement> abDirectionMeasurements, List<IMeasurement> baDirectionMeasurements, DataTable matchedDataTable)
        {
            var fastReporterHaService = ServiceRepository.FastReporterHaService;

            var matchedWindow = fastReporterHaService.GetService<IMatchedWindow>();

            var resources = fastReporterHaService.GetService<ResourceManager>();

            // The identifier column is looked up by the resource string "Identifiers"; if that
            // lookup returns null, the empty column name is used instead.
            foreach (var fileIdentifier in from matchedMeasurementRow in matchedWindow.MatchedMeasurements.Rows.Cast<DataRow>()
                                           select matchedMeasurementRow[resources.GetString("Identifiers") ?? string.Empty].ToString())
            {
                // Empty identifiers are skipped but the index still advances, so rows "X", "", "Y"
                // give keys 0 and 2.
                if (fileIdentifier != string.Empty)
                {
                    fileIdentifierDictionary.Add(identifierIndex, fileIdentifier);
                }
                identifierIndex++;
            }

            var matchedFilePathList = ServiceRepository.FastReporterHaService.GetService<IOlmBidirUtilities>().
                GetMatchedFilePair(abDirectionMeasurements, baDirectionMeasurements, matchedDataTable);

            // The list is kept across calls and emptied here rather than reallocated.
            if (biDirectionalFilePathList == null)
            {
                biDirectionalFilePathList = new List<MatchedFilePair>();
            }
            else
            {
                biDirectionalFilePathList.Clear();
            }

            // This check runs after the pair lookup, so GetMatchedFilePair is called even when one
            // side is empty.
            if (abDirectionMeasurements.Count <= 0 || baDirectionMeasurements.Count <= 0)
            {
                MessageBox.Show(ServiceRepository.MainformService, Resources.Message_MatchFileFirst, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                return;
            }

            if (matchedFilePathList.Count <= 0)
            {
                MessageBox.Show(ServiceRepository.MainformService, Resources.Message_MatchFileFirstForIdentifiers,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                return;
            }


            // Only the first measurement of each side is compared; if either one is not an
            // OlmMeasurement, the threshold check below is skipped.
            var firstAbMeasurement =
                abDirectionMeasurements[0].MeasurementReaderObject as OlmMeasurement;
            var firstBaMeasurement =
                baDirectionMeasurements[0].MeasurementReaderObject as OlmMeasurement;


            if (firstBaMeasurement != null && firstAbMeasurement != null && !firstAbMeasurement.Thresholds.Name.Equals(firstBaMeasurement.Thresholds.Name))
            {
                MessageBox.Show(ServiceRepository.MainformService, Resources.BidirCertificationConfigError,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                return;
            }

            if (matchedFilePathList.Count > 0)
            {
                using (var olmBidirectionalForm = new OlmBidirectionalCreationForm(matchedFilePathList))
                {
                    // With the setting off, creation starts without showing the form; otherwise it
                    // starts only when the dialog returns OK.
                    if (!Settings.Default.DisplayCreateBidirDialog)
                    {
                        olmBidirectionalForm.DoBidirectionalCreation();
                    }
                    else
                    {
                        if (olmBidirectionalForm.ShowDialog(ServiceRepository.HaViewControllerService.MainForm) == DialogResult.OK)
                            olmBidirectionalForm.DoBidirectionalCreation();
                    }
                }
            }
        }
    }
}
