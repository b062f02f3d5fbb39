namespace Ralsanex.FastReporter.PPMPlug350
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Com.Dorlerex.Models.Core;
    using Ralsanex.FastReporter.Common.UI.Controls;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Interfaces;
    using Ralsanex.FastReporter.Olts;
    using Ralsanex.FastReporter.Olts.OPM;
    using Ralsanex.FastReporter.ProductManagement;
    using Ralsanex.FastReporter.PPMPlug350.OPM;
    using Resources = Ralsanex.FastReporter.Common.Properties.Resources;

    /// <summary>
    /// Creation of 24-fiber files from the OPM power files (the fiber mode of the ribbon tab and the file window menu):
    /// each matched pair of one-way 12-fiber files becomes one file of both halves, named and placed as the user
    /// chooses in the bidirectional file creation dialog, saved, and put in the project in place of the pair unless the
    /// originals are kept. Written from its callers (RibbonTabPpm, ViewControllerServices) after the OLTS plug-in's
    /// loss counterpart (153's OpmMfUnidirCreator), with this plug-in's services and OPM test file.
    /// </summary>
    internal static class OpmMfUnidirCreator
    {
        public static void Check24FiberFilesCreation()
        {
            // Stops without further messages when the feature controller refuses the operation in basic mode.
            if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FastReporterHaService.GetService<FeatureController>(), true))
            {
                return;
            }

            List<IMeasurement> selectedMeasurements = ServiceRepository.MeasurementWindowService.SelectedMeasurements;
            if (selectedMeasurements.All(OpmFileProcessing.IsDuplexMeasurement))
            {
                MessageBox.Show(Resources.MergeFibersDuplexError, Resources._24FiberFileCreationError, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var matchedFilePairs = OpmMfUniDirUtilities.FiberMeasurement(ServiceRepository.FastReporterHaService.GetService<IMatchedWindow>().MatchedMeasurements,
                                                                         selectedMeasurements, true);
            if (matchedFilePairs.Count <= 0)
            {
                MessageBox.Show(Resources.FilesNotMatchedError, Resources._24FiberFileCreationError, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (var form = new BidirectionalForm(new BidirectionalFileCreationSettings()))
            {
                if (form.ShowDialog(ServiceRepository.HaViewControllerService.MainForm) != DialogResult.OK)
                {
                    return;
                }

                BidirectionalFileCreationSettings settings = form.BidirectionalFileCreationSettings;
                List<ITestFile> createdFiles = Create24FiberFiles(settings, matchedFilePairs);
                if (createdFiles.Count > 0)
                {
                    OpmFileProcessing.AddOrRemoveFiles(matchedFilePairs, settings.KeepOriginalFilesInProject, ServiceRepository.FilesWindowServices,
                                                       ServiceRepository.MeasurementWindowService, ServiceRepository.HaViewControllerService, createdFiles);
                }
            }
        }

        /// <summary>
        /// Merges each pair (the documented direction's file first) and saves it; a file the user does not want to
        /// replace, or one that fails to save, is left out of the list returned.
        /// </summary>
        private static List<ITestFile> Create24FiberFiles(BidirectionalFileCreationSettings settings, List<MatchedFilePair> matchedFilePairs)
        {
            var createdFiles = new List<ITestFile>();
            int fileCount;
            int.TryParse(settings.AutoNameSuffix, out fileCount);
            bool destructiveMerge = false;
            bool alreadyInformed = false;
            bool aToBDocumentation = settings.DocumentationTypeSupported.Equals("atobdocumentationsupported");
            foreach (MatchedFilePair pair in matchedFilePairs)
            {
                ITestFile first = aToBDocumentation ? pair.BiDirectionalFileList[0] : pair.BiDirectionalFileList[1];
                ITestFile second = aToBDocumentation ? pair.BiDirectionalFileList[1] : pair.BiDirectionalFileList[0];
                OpticalMeasurement merged = OpmMfUniDirUtilities.FillFibersInMeasurement(first, second);
                merged.TestDateTime = DateTime.Now;
                var testFile = new OpmTestFile(merged, GetFilePath(fileCount, pair, settings), pair.BiDirectionalFileList[0].Direction);
                testFile.Service.AddRange(pair.BiDirectionalFileList[0].Service);
                testFile.PrimaryPlugService = pair.BiDirectionalFileList[0].PrimaryPlugService;
                fileCount++;

                if (OpmFileProcessing.ShouldSave(testFile, ref destructiveMerge, ref alreadyInformed)
                    && testFile.Save24FiberFile(testFile, ServiceRepository.FastReporterHaService))
                {
                    createdFiles.Add(testFile);
                }
            }

            return createdFiles;
        }

        /// <summary>
        /// The path of a merged file: the A-to-B or B-to-A file's name, or the identifiers of the A-to-B measurement,
        /// followed by "_MergeMF"; else the prefix and a five-digit counter; always ".opm".
        /// </summary>
        private static string GetFilePath(int fileCount, MatchedFilePair pair, BidirectionalFileCreationSettings settings)
        {
            string name;
            switch (settings.FileNameType)
            {
                case "ABName":
                    name = Path.GetFileNameWithoutExtension(pair.DataAbMeasurement.TestFile.FileName) + "_MergeMF";
                    break;
                case "BAName":
                    name = Path.GetFileNameWithoutExtension(pair.DataBaMeasurement.TestFile.FileName) + "_MergeMF";
                    break;
                case "Identifier":
                    string separator = settings.IdentifierSeparator == "Space" ? " " : settings.IdentifierSeparator;
                    name = string.Join(separator, pair.DataAbMeasurement.MatchingInfo
                                                      .Where(field => !string.IsNullOrEmpty(field.DisplayValue))
                                                      .Select(field => field.DisplayValue)) + "_MergeMF";
                    break;
                default:
                    name = settings.AutoNamePrefix + fileCount.ToString("D5");
                    break;
            }

            return Path.Combine(settings.FileDirectory, name) + ".opm";
        }
    }
}
