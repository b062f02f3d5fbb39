/*
 * Rebuilds the matched-files table held in the data pool. The project's matching rule picks an
 * updater that adjusts the open files, then MatchingHandlerBl.MatchingSortWay decides which test
 * files are matched and in what order. Their measurements are matched into MatchedWindowDataTable,
 * trailing column pairs that are empty in every row are removed, and the rows are pushed to the
 * matched files window. The window's RegisterAfterDataRefresh is called with false before the
 * table changes and with true at the end.
 */
using FastReporter.BL.MeasurementMatching;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Resources;
using ContractIGeneralProjectProperties = Ralsanex.FastReporter.Contracts.Interfaces.IGeneralProjectProperties;
using FastReporterDataPool = global::FastReporter.BL.Repository.DataPool;
using MatchedFilesWindow = Ralsanex.FastReporter.HostApplication.DockContent.MatchedFilesWindow;

namespace Ralsanex.FastReporter.HostApplication.MeasurementMatching {
    internal sealed class MatchingHandler {
        private readonly FastReporterHaServices fastReporterHaServices;
        private readonly ResourceManager resourceManager;
        private readonly ContractIGeneralProjectProperties generalProjectProperties;
        private bool updateProgressBar;

        public MatchingHandler() {
            this.fastReporterHaServices = FastReporterHaServices.CreateInstance();
            this.resourceManager = this.fastReporterHaServices.GetService<ResourceManager>();
            this.generalProjectProperties = this.fastReporterHaServices.GetService<ContractIGeneralProjectProperties>();
        }

        public bool UpdateMatching(bool updateProgressBar = false) {
            this.updateProgressBar = updateProgressBar;

            FileMatchingRule matchingRule = this.generalProjectProperties.MatchingRule;

            IFileMatchingRuleUpdate fmr;
            // Any other rule value, None included, falls back to manual matching.
            switch (matchingRule) {
                case FileMatchingRule.ByInformationPresentInFile: {
                        fmr = new InformationPresentInFileMatching();
                        break;
                    }
                case FileMatchingRule.ByFileName: {
                        fmr = new FileNameMatching();
                        break;
                    }
                default: {
                        fmr = new ManualMatching();
                        break;
                    }
            }

            fmr.UpdateFileMatchingData();

            //preparing matching
            MatchedFilesWindow matchedFilesWindow = this.fastReporterHaServices.GetService<MatchedFilesWindow>();
            if (matchedFilesWindow != null) {
                matchedFilesWindow.RegisterAfterDataRefresh(false);
            }

            IFileWindowServices filesWindow = FastReporterHaServices.CreateInstance().GetService<IFileWindowServices>();

            List<IPlugService> service = FastReporterHaServices.CreateInstance().GetService<Ralsanex.FastReporter.HostApplication.PlugOperations.PluginManager>().Plugs;
            // If any plug is left with no matching rule, the FileName column is taken out of the
            // table, which also lowers the column limit used by the pruning below.
            foreach (IPlugService p in service) {
                if (p.FileMatchingInformation.CurrentMatchingRule == FileMatchingRule.None) {
                    if (FastReporterDataPool.MatchedWindowDataTable.Columns.Contains("FileName")) {
                        FastReporterDataPool.MatchedWindowDataTable.Columns.Remove("FileName");
                    }
                }
            }

            List<ITestFile> matchableTestFiles = new List<ITestFile>();
            // Only the measurements-window order fills this; in the other orders MatchMeasurements
            // receives null.
            Dictionary<ITestFile, List<IMeasurement>> measurementsByTestFile = default;

            // If the sort way is none of these three values, the list stays empty and no file is
            // matched.
            if (MatchingHandlerBl.MatchingSortWay == MatchingDataBy.Default) {
                matchableTestFiles = BubbleSortMatchingPriorityComparer.BubbleSortTestFiles(new List<ITestFile>(filesWindow.OpenedFileList));
            } else if (MatchingHandlerBl.MatchingSortWay == MatchingDataBy.FilesWindowData) {
                matchableTestFiles = new List<ITestFile>(FastReporterDataPool.GetTestFilesByFilesWindowData());
            } else if (MatchingHandlerBl.MatchingSortWay == MatchingDataBy.MeasurementsWindowData) {
                measurementsByTestFile = FastReporterDataPool.GetTestFileAndItsMeasurementsByMeasurementWindow();
                matchableTestFiles = new List<ITestFile>(measurementsByTestFile.Keys);
            }

            // Checked before matching: when no candidate file has linked measurements, the table
            // is cleared at the end.
            bool measurementsExist = matchableTestFiles.Any(testFile => {
                var perTestFileLinkedMeasurements = testFile.LinkedMeasurements;
                return perTestFileLinkedMeasurements != null && perTestFileLinkedMeasurements.Count > 0;
            });

            // A table without rows is replaced by a new one, so its old columns are dropped as
            // well.
            if (FastReporterDataPool.MatchedWindowDataTable.Rows.Count <= 0) {
                FastReporterDataPool.MatchedWindowDataTable = new DataTable();
            }

            if (filesWindow.OpenedFileList != null && filesWindow.OpenedFileList.Count > 0) {
                MatchingHandlerBl.UpdateMatchTable();
            }

            foreach (ITestFile testFile in matchableTestFiles) {
                MatchingHandlerBl.MatchMeasurements(testFile, measurementsByTestFile);
            }

            // Columns 0 to 4, or 0 to 5 when FileName is present, are never removed; pruning looks
            // only at higher indices.
            int moreThanOne = 4;

            if (FastReporterDataPool.MatchedWindowDataTable.Columns.Contains("FileName")) {
                moreThanOne = 5;
            }

            // Walks from the last column down so RemoveAt does not shift the indices still to be
            // checked. A column is dropped only if every row is empty both there and in the column
            // before it; for example, with 8 columns and no FileName, i runs 7, 6, 5, and if
            // columns 6 and 7 are empty in all rows, 7 goes, then 6 is checked against 5.
            for (int i = FastReporterDataPool.MatchedWindowDataTable.Columns.Count - 1; i > moreThanOne; i--) {
                bool shouldRemove = true;
                for (int j = 0; j < FastReporterDataPool.MatchedWindowDataTable.Rows.Count; j++) {
                    if ((FastReporterDataPool.MatchedWindowDataTable.Rows[j][i].ToString().Length != 0)
                        || (FastReporterDataPool.MatchedWindowDataTable.Rows[j][i - 1].ToString().Length != 0)) {
                        shouldRemove = false;
                        break;
                    }
                }
                if (shouldRemove) {
                    FastReporterDataPool.MatchedWindowDataTable.Columns.RemoveAt(i);
                    // The removal is committed right away, before the next column is checked.
                    FastReporterDataPool.MatchedWindowDataTable.AcceptChanges();
                }
            }

            if (matchedFilesWindow != null) {
                matchedFilesWindow.UpdateMatchingWindow();
                // Each row gets "1" under the column named by the "Identifiers" resource string.
                string matchIndex = resourceManager.GetString("Identifiers");
                foreach (DataRow row in FastReporterDataPool.MatchedWindowDataTable.Rows) {
                    matchedFilesWindow.UpdateRow(row, matchIndex, "1");
                }
            }

            // Done after the window has received the rows, so only the pool's table is emptied
            // here.
            if (!measurementsExist) {
                FastReporterDataPool.MatchedWindowDataTable.Rows.Clear();
                FastReporterDataPool.MatchedWindowDataTable.Columns.Clear();
            }

            matchedFilesWindow?.RegisterAfterDataRefresh(true);

            // The result is always true.
            return true;
        }
    }
}
