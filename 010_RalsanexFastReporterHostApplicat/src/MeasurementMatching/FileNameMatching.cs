/*
 * Rebuilds the matching key of every opened file that already has matching information, by
 * removing the project's ignored expressions from the file name. The expressions are copied,
 * sorted with IgnoredExpressionsComparer and reversed. Each qualifying file's plug services then
 * get the project's current matching rule, and the file's list is replaced by one stripped name.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.HostApplication.DockContent;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;

namespace Ralsanex.FastReporter.HostApplication.MeasurementMatching
{
    internal class FileNameMatching : IFileMatchingRuleUpdate
    {
        /// <summary>
        /// try to matching using the IgnoredExpressions logic
        /// </summary>
        public void UpdateFileMatchingData()
        {
            FastReporterHaServices fastReporterHaServices = FastReporterHaServices.CreateInstance();
            IGeneralProjectProperties generalProjectProperties = fastReporterHaServices
                .GetService<IGeneralProjectProperties>();

            #region first sort the IgnoredExpressions in reverse order by length
            // Sorting a copy leaves the project's own list in its stored order.
            List<string> currentIgnoredExpressions =
                new List<string>(generalProjectProperties.IgnoredExpressions);
            currentIgnoredExpressions.Sort( 
                new IgnoredExpressionsComparer());
            // Order matters because each removal changes the text later expressions see: with "_A"
            // applied before "_A1", "f_A1" becomes "f1" and "_A1" no longer matches.
            currentIgnoredExpressions.Reverse();
            #endregion

            foreach (var file in fastReporterHaServices.GetService<FilesWindow>().OpenedFileList)
            {
                // Files whose MatchingInformation is null are skipped entirely.
                if (file.MatchingInformation != null)
                {
                    file.Service.ForEach(
                        plug => plug.FileMatchingInformation.CurrentMatchingRule =
                           generalProjectProperties.MatchingRule);

                    file.MatchingInformation = new List<string>();
                    // For example, "C:\data\fiber_01.sor" gives "fiber_01".
                    string filterFileName = Path.GetFileNameWithoutExtension(file.FileName);
                    foreach (var expression in currentIgnoredExpressions)
                    {
                        if (filterFileName != null)
                        {
                            filterFileName = filterFileName.Replace(expression, string.Empty);
                        }
                    }
                    // The list always ends with exactly one entry.
                    file.MatchingInformation.Add(filterFileName);
                }
            }
        }
    }
}
