using Newtonsoft.Json;

namespace Ralsanex.Opm.Conversion
{
    /// <summary>
    /// A JSON export file: its name with the ".json" extension and its content serialized once.
    /// </summary>
    public class JsonFile
    {
        private const string Extension = ".json";

        public JsonFile(string name, object content)
        {
            Name = name + Extension;
            Content = JsonConvert.SerializeObject(content);
        }

        public string Name { get; }

        public string Content { get; }
    }
}
