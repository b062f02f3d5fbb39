namespace CodeBetter.Json
{
    /// <summary>
    /// Reads an object of a type back from JSON (Newtonsoft.Json does the reading).
    /// </summary>
    public static class JsonDeserializer
    {
        public static T Deserialize<T>(JsonReader reader)
        {
            return Deserialize<T>(reader, string.Empty);
        }

        public static T Deserialize<T>(JsonReader reader, string fieldPrefix)
        {
            var serializer = Newtonsoft.Json.JsonSerializer.Create(new Newtonsoft.Json.JsonSerializerSettings { ContractResolver = new JsonFieldContractResolver(fieldPrefix) });
            using (var jsonReader = new Newtonsoft.Json.JsonTextReader(reader.Reader) { CloseInput = false })
            {
                return serializer.Deserialize<T>(jsonReader);
            }
        }
    }
}
