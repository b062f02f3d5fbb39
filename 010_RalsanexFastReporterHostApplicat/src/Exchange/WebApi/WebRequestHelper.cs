using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Ralsanex.FastReporter.HostApplication.Exchange.WebApi
{
    /// <summary>
    /// Reads the JSON answers of the cloud web APIs.
    /// </summary>
    internal static class WebRequestHelper
    {
        /// <summary>The items of the array under <paramref name="key"/>, each made by <paramref name="create"/>; none when it is absent.</summary>
        internal static List<T> GetResponseItems<T>(string response, string key, Func<JObject, T> create)
        {
            var array = JObject.Parse(response).GetValue(key) as JArray;
            return array == null ? new List<T>() : array.OfType<JObject>().Select(create).ToList();
        }

        internal static T GetResponseObject<T>(string response, Func<JObject, T> create)
        {
            return create(JObject.Parse(response));
        }
    }
}
