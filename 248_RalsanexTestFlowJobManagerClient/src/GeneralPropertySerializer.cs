/*
 * Turns general properties into one JSON array. Each property is serialized with Newtonsoft using
 * ISO 8601 dates, its display-only fields are dropped, and the extra fields stored as JSON text in
 * VersionInCompatibleFields are merged back in. Its predefined values go through the same steps
 * and replace the plain serialized list.
 */
namespace Ralsanex.TestFlow.JobManager.Client
{
    using System.Collections.Generic;

    using Ralsanex.TestFlow.JobManager.Definitions;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json.Linq;

    /// <summary>
    ///     Implements <see cref="JobEntitySerializer" /> to serialize General Properties.
    /// </summary>
    internal class GeneralPropertySerializer : JobEntitySerializer
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="GeneralPropertySerializer" /> class.
        /// </summary>
        /// <param name="job">Job contain General properties.</param>
        /// <param name="userSynchroInformation">User details.</param>
        /// <param name="jobManagerClientAppName">Job Manager client application name.</param>
        public GeneralPropertySerializer(Job job, UserSynchroInformation userSynchroInformation, string jobManagerClientAppName)
            : base(job, userSynchroInformation, jobManagerClientAppName)
        {
        }

        /// <summary>
        /// On Serializing.
        /// </summary>
        /// <typeparam name="T">Type of object.</typeparam>
        /// <param name="synchroObjects">The synchronize objects.</param>
        /// <returns>
        /// The JArray.
        /// </returns>
        protected override JArray AddVersionIncompatibleFields<T>(IEnumerable<T> synchroObjects)
        {
            JArray generalProperties = new JArray();

            foreach (T item in synchroObjects)
            {
                // The cast assumes every item implements IGeneralProperty; any other T fails here
                // with InvalidCastException.
                IGeneralProperty generalProperty = (IGeneralProperty)item;

                // Unlike the predefined values below, this string is parsed without an emptiness
                // check, so it must hold JSON object text.
                JObject gp = JObject.Parse(generalProperty.VersionInCompatibleFields);

                // Serializing to a string and reading it back gives a JObject that can be edited,
                // with dates written by IsoDateTimeConverter.
                JObject parsedResult = JsonConvert.DeserializeObject<JObject>(
                    JsonConvert.SerializeObject(generalProperty, Formatting.None, new IsoDateTimeConverter()));

                // Remove property render information.
                parsedResult.RemoveFields("Order", "IsEditEnable");

                // The stored fields are appended as properties; JObject.Add throws if a name
                // already exists in parsedResult, so these fields must not repeat serialized ones.
                parsedResult.Add(gp.Children());

                JArray predifinedValues = new JArray();
                foreach (var value in generalProperty.PredefinedValues)
                {
                    var predefinedValueVersionInCompatibleFields = ((IPredefinedValueInternal)value).VersionInCompatibleFields;

                    JObject predefinedValue = JsonConvert.DeserializeObject<JObject>(
                    JsonConvert.SerializeObject(value, Formatting.None, new IsoDateTimeConverter()));

                    // A null or empty string means the value has no extra fields and is kept as
                    // serialized.
                    if (!string.IsNullOrEmpty(predefinedValueVersionInCompatibleFields))
                    {
                        var vifeilds = JObject.Parse(predefinedValueVersionInCompatibleFields);
                        predefinedValue.Add(vifeilds.Children());
                    }

                    predifinedValues.Add(predefinedValue);
                }

                // Overwrites the PredefinedValues produced by plain serialization with the merged
                // array.
                parsedResult["PredefinedValues"] = predifinedValues;
                generalProperties.Add(parsedResult);
            }

            return generalProperties;
        }
    }
}
