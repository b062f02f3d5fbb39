/*
 * Applies the "information present in file" rule to each file open in the files window that
 * already has a matching-information list. For such a file, each plug gets the project's current
 * matching rule, and the list is replaced by a single entry, the FiberId resource text. Files
 * whose list is null are left as they are, plugs included.
 */
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using System.Collections.Generic;
using ContractIGeneralProjectProperties = Ralsanex.FastReporter.Contracts.Interfaces.IGeneralProjectProperties;
using ILogger = Ralsanex.FastReporter.Common.ILogger;
using MatchedFilesWindow = Ralsanex.FastReporter.HostApplication.DockContent.MatchedFilesWindow;

namespace Ralsanex.FastReporter.HostApplication.MeasurementMatching {
    internal sealed class InformationPresentInFileMatching : IFileMatchingRuleUpdate {
        public void UpdateFileMatchingData() {
            FastReporterHaServices services = FastReporterHaServices.CreateInstance();
            foreach (ContractLayer.ITestFile testFile in services.GetService<Ralsanex.FastReporter.HostApplication.DockContent.FilesWindow>().OpenedFileList) {
                if (testFile.MatchingInformation != null) {
                    testFile.Service.ForEach(plug => {
                        // The rule is read again from the project properties service for every
                        // plug.
                        plug.FileMatchingInformation.CurrentMatchingRule = services.GetService<ContractIGeneralProjectProperties>().MatchingRule;
                    });
                    // A new list is assigned, so any earlier entries are dropped rather than
                    // appended to.
                    testFile.MatchingInformation = new List<string>() { Common.Properties.Resources.FiberId };
                }
            }
        }
    }
}
