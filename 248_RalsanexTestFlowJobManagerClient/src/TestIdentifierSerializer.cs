/*
 * Serializes test identifiers to JSON for sending. Each identifier's normal JSON is extended with
 * the extra fields held as a JSON string, and the same is done for each of its custom identifiers.
 */
using System.Collections.Generic;
using Ralsanex.TestFlow.JobManager.Definitions;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class TestIdentifierSerializer : JobEntitySerializer
    {
        public TestIdentifierSerializer(Job job, UserSynchroInformation userSynchroInformation, string jobManagerClientAppName)
            : base(job, userSynchroInformation, jobManagerClientAppName)
        {
        }

        protected override JArray AddVersionIncompatibleFields<T>(IEnumerable<T> synchroObjects)
        {
            var objectArray = new JArray();

            foreach (T synchroObject in synchroObjects)
            {
                var testIdentifier = ((ITestIdentifier)synchroObject);
                // The identifier's extra-field string is parsed unconditionally, whereas each
                // custom identifier's string is parsed only when it is non-empty.
                var testIdentifierJson = JObject.Parse(testIdentifier.VersionInCompatibleFields);
                // Serializing with ISO date conversion and re-reading gives a JObject that can be
                // edited before being added to the array.
                JObject o = JsonConvert.DeserializeObject<JObject>(JsonConvert.SerializeObject(testIdentifier, Formatting.None, new IsoDateTimeConverter()));
                // The extra fields are merged in as properties. JObject.Add throws if one of them
                // has the same name as a property that is already serialized.
                o.Add(testIdentifierJson.Children());

                JArray customIdentifiers = new JArray();
                foreach (var customIdentifier in testIdentifier.CustomIdentifiers)
                {
                    string customIdentifierVersionInCompatibleFields =  (customIdentifier as ICustomIdentifierInternal).VersionInCompatibleFields;
                    JObject customIdentifierJson = JsonConvert.DeserializeObject<JObject>(JsonConvert.SerializeObject(customIdentifier, Formatting.None, new IsoDateTimeConverter()));
                    if (!string.IsNullOrEmpty(customIdentifierVersionInCompatibleFields))
                    {
                        var allFields = JObject.Parse(customIdentifierVersionInCompatibleFields);
                        customIdentifierJson.Add(allFields.Children());
                    }
                    customIdentifiers.Add(customIdentifierJson);
                }
                // This replaces the CustomIdentifiers array from the plain serialization with the
                // rebuilt entries that carry their extra fields.
                o["CustomIdentifiers"] = customIdentifiers;

                objectArray.Add(o);
            }

            return objectArray;
        }
    }
}
