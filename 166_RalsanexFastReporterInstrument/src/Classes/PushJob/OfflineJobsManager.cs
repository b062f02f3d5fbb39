/*
 * Manages offline job definitions kept as JSON files in a folder: it reads back every stored job
 * and imports new jobs either in bulk from a CSV template or one at a time from a cloud job file.
 * Both import paths resolve the target path as "<folder>/<name>.json" through GetOfflineJobPath.
 * When that file already exists, the caller's shouldReplaceExistingJob callback decides whether it
 * is overwritten. Each job is then validated and written. Cloud jobs are first converted into a
 * TestUnitJobDefinition, with custom properties copied and test points expanded from either
 * explicit test point definitions or iterators.
 */
using Ralsanex.FastReporter.Instrument.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Ralsanex.FastReporter.Instrument.Classes.PushJob
{
    static class OfflineJobsManager
    {
        /// <summary>
        /// Each file in the folder is handed to the reader regardless of extension, and files for
        /// which the reader returns null are dropped from the result.
        /// </summary>
        public static List<OfflineJobDefinition> LoadJobDefinitions(string storagePath)
        {
            if (!Directory.Exists(storagePath))
            {
                // A missing folder means no jobs have been stored yet, so the result is an empty
                // list rather than an error.
                return new List<OfflineJobDefinition>();
            }

            return Directory.EnumerateFiles(storagePath)
                .Select(JobDefinitionIoOperation.ReadTestUnitJobDefinition)
                .Where(jobDefinition => jobDefinition != null)
                .ToList();
        }

        /// <summary>
        /// Returns the jobs that were actually written. Failures are collected in errorDictionary,
        /// which is keyed by error message and lists the affected identifiers, so one bad row does
        /// not stop the rest of the template from importing.
        /// </summary>
        public static List<OfflineJobDefinition> ImportJobFromCsvTemplate(string csvTemplatePath, string offlineJobsFolder, out Dictionary<string, List<string>> errorDictionary, Func<string, bool> shouldReplaceExistingJob)
        {
            List<OfflineJobDefinition> createdJobs = new List<OfflineJobDefinition>();
            errorDictionary = new Dictionary<string, List<string>>();

            try
            {
                var jobDefinitions = CsvParser.ParseCsvFile(csvTemplatePath, out string parseFileErrorMessage);

                if (!string.IsNullOrEmpty(parseFileErrorMessage))
                {
                    AddErrorMessageToDictionary(csvTemplatePath, parseFileErrorMessage, errorDictionary);
                    // A file-level parse error stops the whole import before any job is written,
                    // and the template path itself is recorded as the failing item.
                    return createdJobs;
                }

                foreach (TestUnitJobDefinition jobDefinition in jobDefinitions)
                {
                    // Identifies the failing row in error lists as "template.csv:JobA", so several
                    // jobs from the same template can be told apart.
                    string fileName = csvTemplatePath + ":" + jobDefinition.Name;

                    if (!JobDefinitionValidator.IsJobNameValid(jobDefinition.Name, out string errorMessage))
                    {
                        AddErrorMessageToDictionary(fileName, errorMessage, errorDictionary);
                        continue;
                    }

                    // A true result means an existing job file was found and the callback declined
                    // to replace it; the row is skipped and the message set inside
                    // GetOfflineJobPath is recorded.
                    if (GetOfflineJobPath(offlineJobsFolder, ref errorMessage, shouldReplaceExistingJob, jobDefinition.Name,
                        out var offlineJobPath))
                    {
                        AddErrorMessageToDictionary(fileName, errorMessage, errorDictionary);
                        continue;
                    }

                    // Validation runs only after the target path is known, because the validator
                    // also receives that path.
                    if (!JobDefinitionValidator.IsTestUnitJobDefinitionValid(jobDefinition, offlineJobPath, out errorMessage))
                    {
                        AddErrorMessageToDictionary(fileName, errorMessage, errorDictionary);
                        continue;
                    }

                    JobDefinitionIoOperation.WriteJobDefinition(jobDefinition, offlineJobPath);
                    createdJobs.Add(new OfflineJobDefinition(jobDefinition, offlineJobPath, true));
                }
            }
            catch
            {
                // Any exception reports the template as invalid. Jobs written before the failure
                // stay on disk and are still returned in createdJobs.
                AddErrorMessageToDictionary(csvTemplatePath, Properties.Resources.Message_InvalidCsvJobTemplate, errorDictionary);
            }

            return createdJobs;
        }

        /// <summary>
        /// Groups names by message. For example, two jobs failing with the same message end up as
        /// one entry whose list holds both names.
        /// </summary>
        private static void AddErrorMessageToDictionary(string fileName, string errorMessage, Dictionary<string, List<string>> errorDictionary)
        {
            if (!errorDictionary.ContainsKey(errorMessage))
            {
                errorDictionary[errorMessage] = new List<string>();
            }

            errorDictionary[errorMessage].Add(fileName);
        }

        /// <summary>
        /// Returns null on every failure path, with errorMessage explaining why. It is set by the
        /// reader, by GetOfflineJobPath, by the validator, or by the catch block, which replaces
        /// any earlier message with the generic invalid-definition text.
        /// </summary>
        public static OfflineJobDefinition ImportJobDefinition(string cloudJobPath, string offlineJobsFolder, out string errorMessage, Func<string, bool> shouldReplaceExistingJob)
        {
            try
            {
                var cloudJobDefinition = JobDefinitionIoOperation.ReadOfflineJobDefinition(cloudJobPath, out errorMessage);
                if (cloudJobDefinition == null)
                {
                    return null;
                }

                if (GetOfflineJobPath(offlineJobsFolder, ref errorMessage, shouldReplaceExistingJob, cloudJobDefinition.Name,
                    out var offlineJobPath))
                {
                    return null;
                }

                var jobDefinition = GenerateTestUnitJob(cloudJobDefinition);

                if (!JobDefinitionValidator.IsTestUnitJobDefinitionValid(jobDefinition, offlineJobPath, out errorMessage))
                {
                    return null;
                }

                JobDefinitionIoOperation.WriteJobDefinition(jobDefinition, offlineJobPath);
                return new OfflineJobDefinition(jobDefinition, offlineJobPath, true);
            }
            catch
            {
                errorMessage = Properties.Resources.Message_InvalidJobDefinition;
                return null;
            }
        }

        /// <summary>
        /// Always sets offlineJobPath. It returns false when the caller may write to that path,
        /// either because no file exists or because the callback agreed to replace it. It returns
        /// true only when an existing file must be kept. The callback is invoked only when the file
        /// exists.
        /// </summary>
        private static bool GetOfflineJobPath(string offlineJobsFolder, ref string errorMessage, Func<string, bool> shouldReplaceExistingJob, string jobName,
            out string offlineJobPath)
        {
            offlineJobPath = Path.Combine(offlineJobsFolder, jobName + ".json");
            var offlineJobExists = File.Exists(offlineJobPath);

            if (!offlineJobExists)
            {
                return false;
            }

            if (shouldReplaceExistingJob(jobName))
            {
                return false;
            }

            errorMessage = nameof(Properties.Resources.JobExists);
            return true;
        }

        private static TestUnitJobDefinition GenerateTestUnitJob(CloudJobDefinition cloudJobDefinition)
        {
            // An empty JobId is replaced with a fresh Guid and a missing Created date with the
            // current local time; the other date fields are copied as they are, including nulls.
            var testUnitJobDefinition = new TestUnitJobDefinition
            {
                JobId = cloudJobDefinition.JobId != Guid.Empty ? cloudJobDefinition.JobId : Guid.NewGuid(),
                Name = cloudJobDefinition.Name,
                Created = cloudJobDefinition.Created ?? DateTime.Now,
                Updated = cloudJobDefinition.Updated,
                ExpectedStartDate = cloudJobDefinition.ExpectedStartDate,
                ExpectedEndDate = cloudJobDefinition.ExpectedEndDate
            };

            AssignCustomProperties(testUnitJobDefinition, cloudJobDefinition);
            GenerateTestPoints(testUnitJobDefinition, cloudJobDefinition.TestsDefinition);

            return testUnitJobDefinition;
        }

        private static void AssignCustomProperties(TestUnitJobDefinition testUnitJobDefinition, CloudJobDefinition cloudJobDefinition)
        {
            // Cloud jobs without custom properties simply produce a job with none; properties
            // lacking a schema title are skipped because the title is used as the key.
            if (cloudJobDefinition.CustomProperties?.Values == null)
            {
                return;
            }

            foreach (var customProperty in cloudJobDefinition.CustomProperties.Values.Where(cp => cp.Schema?.Title != null))
            {
                testUnitJobDefinition.CustomProperties.Add(customProperty.Schema.Title, customProperty.Value);
            }
        }

        private static void GenerateTestPoints(TestUnitJobDefinition testUnitJobDefinition, CloudJobTestsDefinition cloudJobTestsDefinition)
        {
            // Explicit test point definitions take precedence; iterators are used only when there
            // is no TestPoints collection and at least one iterator exists. If neither applies,
            // the job has no test points.
            if (cloudJobTestsDefinition?.TestPointsDefinition?.JsonDefinition?.TestPoints != null)
            {
                GenerateTestPointsUsingTestPointDefinition(testUnitJobDefinition, cloudJobTestsDefinition);
            }
            else if (cloudJobTestsDefinition?.TestPointsDefinition?.JsonDefinition?.Iterators.Length > 0)
            {
                foreach (var iterator in cloudJobTestsDefinition.TestPointsDefinition.JsonDefinition.Iterators)
                {
                    TestPointGenerator.TestPointGeneration.GenerateTestPointsUsingIterator(testUnitJobDefinition, cloudJobTestsDefinition, iterator);
                }
            }
        }

        private static void GenerateTestPointsUsingTestPointDefinition(TestUnitJobDefinition testUnitJobDefinition, CloudJobTestsDefinition cloudJobTestsDefinition)
        {
            foreach (var testPointDefinition in cloudJobTestsDefinition.TestPointsDefinition.JsonDefinition.TestPoints)
            {
                // A test point whose set id matches no test type set produces nothing.
                var testTypeSet = cloudJobTestsDefinition.TestTypeSets.FirstOrDefault(set => set.TestTypeSetId == testPointDefinition.TestTypeSetId);
                if (testTypeSet != null)
                {
                    // Expands one definition into one TestPoint per test type. For example, "P1"
                    // with a set of three types yields three points named "P1", each with its own
                    // new TestId.
                    foreach (var testType in testTypeSet.TestTypes)
                    {
                        var testPoint = new TestPoint
                        {
                            TestId = Guid.NewGuid(),
                            Name = testPointDefinition.Name,
                            Identifiers = testPointDefinition.Identifiers,
                            Type = testType.Type,
                            SubType = testType.SubType
                        };
                        testUnitJobDefinition.TestPointNames.Add(testPoint);
                    }
                }
            }
        }
    }
}
