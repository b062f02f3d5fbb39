/*
 * JSON shape holding an array of Entity objects under the "entities" key.
 */
namespace Ralsanex.TestFlow.Persistency
{
    using Newtonsoft.Json;

    public class EntitiesList
    {
        [JsonProperty("entities")]
        public Entity[] Entities { get; set; }
    }
}
