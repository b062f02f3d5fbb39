/*
 * Applies manual matching to each file open in the files window: every plug of every file gets the
 * project's current matching rule, whether or not the file has matching information, and an
 * existing matching-information list is swapped for an empty one.
 */
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using MatchedFilesWindow = Ralsanex.FastReporter.HostApplication.DockContent.MatchedFilesWindow;
using System.Collections.Generic;
using ContractIGeneralProjectProperties = Ralsanex.FastReporter.Contracts.Interfaces.IGeneralProjectProperties;
using ILogger = Ralsanex.FastReporter.Common.ILogger;

namespace Ralsanex.FastReporter.HostApplication.MeasurementMatching {
    internal sealed class ManualMatching : IFileMatchingRuleUpdate {
        public void UpdateFileMatchingData() {
            FastReporterHaServices services = FastReporterHaServices.CreateInstance();
            foreach (ContractLayer.ITestFile testFile in services.GetService<Ralsanex.FastReporter.HostApplication.DockContent.FilesWindow>().OpenedFileList) {
                testFile.Service.ForEach(plug => {
                    plug.FileMatchingInformation.CurrentMatchingRule = services.GetService<ContractIGeneralProjectProperties>().MatchingRule;
                });
                // A null list stays null; only existing lists are emptied.
                if (testFile.MatchingInformation != null) {
                    testFile.MatchingInformation = new List<string>();
                }
            }
        }
    }
}
