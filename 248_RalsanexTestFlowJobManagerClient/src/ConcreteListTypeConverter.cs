using System;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    /// 'Specific' converter to deserialize List of a concrete class instance into an 
    /// interface list
    /// </summary>
    public class ConcreteListTypeConverter<TInterface, TImplementation> : JsonConverter
    where TImplementation : TInterface
    {
        #region Public Methods

        /// <summary>
        /// Indicates that the object type can be converted
        /// </summary>
        /// <param name="objectType">Type to convert</param>
        /// <returns>Boolean value indicating if the object can be converted</returns>
        public override Boolean CanConvert(Type objectType)
        {
            // Accepts every type, so this converter must only be attached where a list of
            // TImplementation is expected.
            return true;
        }


        /// <summary>
        /// Creates an object which will then be populated by the serializer.
        /// </summary>
        /// <param name="reader">The JsonReader to read from.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="existingValue">The existing value of object being read.</param>
        /// <param name="serializer">The calling serializer.</param>
        /// <returns>The object value.</returns>
        public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer)
        {
            // Reads the JSON as concrete instances, then casts each to the interface; the double
            // cast through Object is needed because the generic constraint alone does not allow a
            // direct conversion.
            return serializer.Deserialize<List<TImplementation>>(reader).ConvertAll<TInterface>(x => (TInterface)(Object)x);
        }


        /// <summary>
        /// Writes the JSON representation of the object.
        /// </summary>
        /// <param name="writer">The JsonWriter to write to.</param>
        /// <param name="value">The value.</param>
        /// <param name="serializer">The calling serializer.</param>
        public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
        {
            // Writing needs no conversion because the runtime objects already serialize as their
            // concrete type.
            serializer.Serialize(writer, value);
        }

        #endregion
    }
}
