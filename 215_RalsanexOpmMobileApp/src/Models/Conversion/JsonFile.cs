/*
 * Converts a CidmFile into JSON: the name gains a ".json" suffix and the content is serialized
 * once, at construction, with Json.NET.
 */
using Ralsanex.Mpc.Conversion;
using Newtonsoft.Json;

namespace Ralsanex.Opm.MobileApp.Models.Conversion
{
    public class JsonFile
    {
        private const string Extension = ".json";

        public JsonFile(CidmFile cidmFile)
        {
            // The suffix is appended unconditionally, so a name "a.json" becomes "a.json.json".
            Name = cidmFile.Name + Extension;
            Content = JsonConvert.SerializeObject(cidmFile.Content);
        }

        public string Name { get; }

        public string Content { get; }
    }
}
