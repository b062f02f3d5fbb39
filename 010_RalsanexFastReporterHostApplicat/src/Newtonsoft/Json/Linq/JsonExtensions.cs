/*
 * Adds JObject helpers: typed field reading, and string parsing that returns false instead of
 * throwing.
 */
using Newtonsoft.Json.Linq;

namespace Newtonsoft.Json.Linq
{
    internal static class JsonExtensions
    {
        public static T GetValue<T>(this JObject jObject, string fieldName)
        {
            return jObject[fieldName].Value<T>();
        }

        public static bool TryParseToJObject(this string json, out JObject jObject)
        {
            jObject = null;

            if (string.IsNullOrEmpty(json) == true)
            {
                return false;
            }

            try
            {
                jObject = JObject.Parse(json);
                return true;
            }
            catch
            {
                // Any parse error, including JSON whose root is not an object, lands here with
                // jObject left null.
                return false;
            }
        }
    }
}
