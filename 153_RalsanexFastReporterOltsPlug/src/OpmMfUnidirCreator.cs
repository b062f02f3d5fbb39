/*
 * Builds 24-fiber files from OPM measurements the user has selected and matched, starting from a
 * single entry method. That method checks basic-mode permission, rejects a selection whose
 * measurements are all duplex, loads the last-used creation settings into a settings object, and
 * shows a dialog that edits that object. On OK the edited settings are written back to the plugin
 * settings, the matched pairs become 24-fiber files, and each file is saved if allowed. The
 * project's file and measurement windows are then updated with the files that were actually saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.Internal.Interfaces;
using Ralsanex.FastReporter.Common.Methods;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Olts;
using Ralsanex.FastReporter.Olts.Measurements.Processing.Internal;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.FastReporter.OltsPlug.Properties;
using Ralsanex.FastReporter.ProductManagement;
using Resources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.OltsPlug
{
    internal static class OpmMfUnidirCreator
    {
        public static void Check24FiberFilesCreation()
        {
            // When the operation is not allowed the method returns without showing anything
            // further.
            if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FastReporterHaService.GetService<FeatureController>(), true))
            {
                return;
            }

            // All returns true for an empty sequence, so an empty selection also gets the duplex
            // error and stops here.
            if (ServiceRepository.MeasurementWindowService.SelectedMeasurements.All(OpmFileProcessing.IsDuplexMeasurement))
            {
                MessageBox.Show(Resources.MergeFibersDuplexError, Resources._24FiberFileCreationError, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var biDirectionalFormCreator = new BidirectionalFileCreationSettings();
            ReadBidirCreationSettings(biDirectionalFormCreator);

            // The using declaration disposes the dialog on every exit path, including the early
            // return when no pairs are matched.
            using var newForm = new BidirectionalForm(biDirectionalFormCreator);

            var listMatchedFilePairs = OpmMfUniDirUtilities.FiberMeasurement(ServiceRepository.FastReporterHaService.GetService<IMatchedWindow>().MatchedMeasurements,
                                                                             ServiceRepository.MeasurementWindowService.SelectedMeasurements, true);

            // With no matched pairs the dialog is never shown and no settings are saved.
            if (listMatchedFilePairs.Count <= 0)
            {
                MessageBox.Show(Resources.FilesNotMatchedError, Resources._24FiberFileCreationError, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (newForm.ShowDialog(ServiceRepository.HaViewControllerService.MainForm) == DialogResult.OK)
            {
                var createdFile = newForm.BidirectionalFileCreationSettings;
                // Settings are persisted before any file is built, so they are kept even if no
                // file ends up being saved.
                SaveBidirCreationSettings(createdFile);

                var listFilesCreated = Create24FiberFiles(createdFile, listMatchedFilePairs);

                // The project is only changed when at least one file was saved, and whether the
                // source files stay depends on the KeepOriginalFilesInProject choice.
                if (listFilesCreated.Count > 0)
                {
                    OpmFileProcessing.AddOrRemoveFiles(listMatchedFilePairs, createdFile.KeepOriginalFilesInProject, ServiceRepository.FilesWindowServices,
                                                       ServiceRepository.MeasurementWindowService, ServiceRepository.HaViewControllerService, listFilesCreated);
                }
            }
        }

        /// <summary>
        /// Copies seven persisted plugin settings into the settings object;
        /// SaveBidirCreationSettings writes the same seven back.
        /// </summary>
        private static void ReadBidirCreationSettings(BidirectionalFileCreationSettings bidirObjectCreator)
        {
            bidirObjectCreator.AutoNamePrefix = OLTSPlugSettings.Default.AutoNamePrefix;
            bidirObjectCreator.AutoNameSuffix = OLTSPlugSettings.Default.AutoNameSuffix;
            bidirObjectCreator.DocumentationTypeSupported = OLTSPlugSettings.Default.DocumentationTypeSupported;
            bidirObjectCreator.FileDirectory = OLTSPlugSettings.Default.FileDirectory;
            bidirObjectCreator.FileNameType = OLTSPlugSettings.Default.FileNameType;
            bidirObjectCreator.KeepOriginalFilesInProject = OLTSPlugSettings.Default.KeepOriginalFilesInProject;
            bidirObjectCreator.IdentifierSeparator = OLTSPlugSettings.Default.IdentifierSeparator;
        }

        /// <summary>
        /// Mirrors ReadBidirCreationSettings and then calls Save so the values persist between
        /// sessions.
        /// </summary>
        private static void SaveBidirCreationSettings(BidirectionalFileCreationSettings bidirObjectCreator)
        {
            OLTSPlugSettings.Default.AutoNamePrefix = bidirObjectCreator.AutoNamePrefix;
            OLTSPlugSettings.Default.AutoNameSuffix = bidirObjectCreator.AutoNameSuffix;
            OLTSPlugSettings.Default.DocumentationTypeSupported = bidirObjectCreator.DocumentationTypeSupported;
            OLTSPlugSettings.Default.FileDirectory = bidirObjectCreator.FileDirectory;
            OLTSPlugSettings.Default.FileNameType = bidirObjectCreator.FileNameType;
            OLTSPlugSettings.Default.KeepOriginalFilesInProject = bidirObjectCreator.KeepOriginalFilesInProject;
            OLTSPlugSettings.Default.IdentifierSeparator = bidirObjectCreator.IdentifierSeparator;
            OLTSPlugSettings.Default.Save();
        }

        private static List<ITestFile> Create24FiberFiles(BidirectionalFileCreationSettings biDirectionalFormCreator, List<MatchedFilePair> listMatchedFilePairs)
        {
            var listOf24FiberFiles = OpmMfBidirCreator.GetListOf24FiberFiles(listMatchedFilePairs, biDirectionalFormCreator);

            // Both flags are passed by ref to ShouldSave on every iteration, so any value it sets
            // for one file is still in place when later files are checked.
            var destructiveMerge = false;
            var alreadyInformed = false;

            var listFilesCreated = new List<ITestFile>();

            foreach (var currentTestFile in listOf24FiberFiles)
            {
                if (!OpmFileProcessing.ShouldSave(currentTestFile, ref destructiveMerge, ref alreadyInformed))
                {
                    continue;
                }

                // The cast requires each produced file to derive from BaseOpmFile; only files
                // whose save returns true go into the result.
                if (((BaseOpmFile)currentTestFile).Save24FiberFile(currentTestFile, ServiceRepository.FastReporterHaService))
                {
                    listFilesCreated.Add(currentTestFile);
                }
            }

            return listFilesCreated;
        }
    }
}
