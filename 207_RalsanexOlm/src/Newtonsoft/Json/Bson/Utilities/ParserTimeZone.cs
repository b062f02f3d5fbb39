/*
 * Time zone kinds: unspecified, UTC, or a local offset west or east of UTC.
 */
namespace Newtonsoft.Json.Bson.Utilities
{
    using Newtonsoft.Json;

    internal enum ParserTimeZone
    {
        Unspecified = 0,
        Utc,
        LocalWestOfUtc,
        LocalEastOfUtc
    }
}
