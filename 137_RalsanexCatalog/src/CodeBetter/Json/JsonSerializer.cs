namespace CodeBetter.Json
{
    /// <summary>
    /// Writes an object as JSON (Newtonsoft.Json does the writing; see JsonFieldContractResolver for
    /// what the field prefix changes).
    /// </summary>
    public static class JsonSerializer
    {
        public static void Serialize(JsonWriter writer, object instance, string fieldPrefix)
        {
            var serializer = Newtonsoft.Json.JsonSerializer.Create(new Newtonsoft.Json.JsonSerializerSettings { ContractResolver = new JsonFieldContractResolver(fieldPrefix) });
            serializer.Serialize(writer.Writer, instance);
        }
    }
}
