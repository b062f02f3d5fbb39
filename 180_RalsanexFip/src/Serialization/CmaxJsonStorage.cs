using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Ralsanex.Fip.Serialization
{
    /// <summary>
    /// JSON text of a FIP measurement (the data contract models of <see cref="JsonV2.Models"/>): members by their data
    /// member names, enums by name, null members left out.
    /// </summary>
    public static class CmaxJsonStorage
    {
        public static class Json
        {
            public static string SaveToString(Object value, bool indented)
            {
                var settings = new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    Formatting = indented ? Formatting.Indented : Formatting.None,
                };
                settings.Converters.Add(new StringEnumConverter());
                return JsonConvert.SerializeObject(value, settings);
            }
        }
    }
}
