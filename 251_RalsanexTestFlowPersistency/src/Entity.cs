/*
 * JSON shape carrying one string read from the "message" key.
 */
namespace Ralsanex.TestFlow.Persistency
{
    using Newtonsoft.Json;

    public class Entity
    {
        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
