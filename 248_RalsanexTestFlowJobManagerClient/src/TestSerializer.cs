/*
 * Serializes tests to JSON for sending. It adds extra-field JSON at three levels: the test, each
 * configuration file and each result file. Each level is first serialized with ISO dates, re-read
 * as a JObject, and then given the extra properties parsed from its stored string.
 */
using System.Collections.Generic;
using Ralsanex.TestFlow.JobManager.Definitions;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class TestSerializer : JobEntitySerializer
    {
        /// <summary>
        /// Both constructors only forward to the base; the second also supplies client information.
        /// </summary>
        public TestSerializer(Job job, UserSynchroInformation userSynchroInformation, string jobManagerClientAppName)
            : base(job, userSynchroInformation, jobManagerClientAppName)
        {
        }
        public TestSerializer(Job job, UserSynchroInformation userSynchroInformation, string jobManagerClientAppName, ClientInformation jobManagerClientInformation)
            : base(job, userSynchroInformation, jobManagerClientAppName, jobManagerClientInformation)
        {
        }

        protected override JArray AddVersionIncompatibleFields<T>(IEnumerable<T> synchroObjects)
        {
            var objectArray = new JArray();

            foreach (T synchroObject in synchroObjects)
            {
                // The cast goes through object because T is only known to the compiler as a
                // generic type parameter.
                var test = ((ITest)(object)synchroObject);
                JObject allFieldsJson = JsonConvert.DeserializeObject<JObject>(JsonConvert.SerializeObject(test, Formatting.None, new IsoDateTimeConverter()));
                // The test's extra-field string is always parsed. The file-level strings below are
                // parsed only when they are non-empty.
                var versionInCompatibleFields = JObject.Parse(test.VersionInCompatibleFields);
                // JObject.Add throws when an extra field has the same name as an already
                // serialized property, so the two sets of names must not overlap.
                allFieldsJson.Add(versionInCompatibleFields.Children());

                JArray testConfigFilesJson = new JArray();
                foreach (var testConfigFile in test.ConfigurationFiles)
                {
                    // The as-cast yields null for a file that does not implement
                    // IConfigurationFileInternal, and reading VersionInCompatibleFields then
                    // throws.
                    var configFileVersionInCompatibleFields = (testConfigFile as IConfigurationFileInternal).VersionInCompatibleFields;
                    JObject testConfigFileJson = JsonConvert.DeserializeObject<JObject>(JsonConvert.SerializeObject(testConfigFile, Formatting.None, new IsoDateTimeConverter()));
                    if (!string.IsNullOrEmpty(configFileVersionInCompatibleFields))
                    {
                        var allFields = JObject.Parse(configFileVersionInCompatibleFields);
                        testConfigFileJson.Add(allFields.Children());
                    }
                    testConfigFilesJson.Add(testConfigFileJson);
                }
                // This overwrites the serializer's own ConfigurationFiles array with entries that
                // include each file's extra fields.
                allFieldsJson["ConfigurationFiles"] = testConfigFilesJson;

                JArray resultFilesJson = new JArray();
                foreach (var resultFile in test.Results)
                {
                    var resultFileVersionInCompatibleFields = (resultFile as IResultFileInternal).VersionInCompatibleFields;
                    var jsonSer =
                        JsonConvert.SerializeObject(resultFile, Formatting.None, new IsoDateTimeConverter());
                    JObject resultFileJson = JsonConvert.DeserializeObject<JObject>(jsonSer);
                    if (!string.IsNullOrEmpty(resultFileVersionInCompatibleFields))
                    {
                        var allFields = JObject.Parse(resultFileVersionInCompatibleFields);
                        resultFileJson.Add(allFields.Children());
                    }
                    resultFilesJson.Add(resultFileJson);
                }
                // Results is replaced in the same way, so the output keeps the serializer's order
                // of configuration files and results.
                allFieldsJson["Results"] = resultFilesJson;

                objectArray.Add(allFieldsJson);
            }

            return objectArray;
        }
    }
}
