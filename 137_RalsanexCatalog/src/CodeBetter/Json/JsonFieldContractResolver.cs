using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace CodeBetter.Json
{
    /// <summary>
    /// The objects' fields are what is written and read, under their names without the field
    /// prefix (fields without it keep their name); with no prefix the public properties and fields
    /// are used as they are.
    /// </summary>
    internal class JsonFieldContractResolver : DefaultContractResolver
    {
        private readonly string fieldPrefix;

        public JsonFieldContractResolver(string fieldPrefix)
        {
            this.fieldPrefix = fieldPrefix ?? string.Empty;
        }

        protected override IList<JsonProperty> CreateProperties(System.Type type, MemberSerialization memberSerialization)
        {
            if (fieldPrefix.Length == 0)
            {
                return base.CreateProperties(type, memberSerialization);
            }

            var properties = new List<JsonProperty>();
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                                            .Where(f => !f.IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute), false)))
            {
                JsonProperty property = CreateProperty(field, memberSerialization);
                property.PropertyName = field.Name.StartsWith(fieldPrefix) ? field.Name.Substring(fieldPrefix.Length) : field.Name;
                property.Readable = true;
                property.Writable = true;
                properties.Add(property);
            }
            return properties;
        }
    }
}
