/*
 * Direction labels kept as string constants, each tagged with a StringValue attribute that repeats
 * the same text.
 */
using Ralsanex.Optical.PX1OpmConverter.PX1.Attributes;
using Ralsanex.Optical.PX1OpmConverter.PX1.Converters;
using System.Text.Json;

namespace Ralsanex.Optical.PX1OpmConverter.PX1.Enums
{
    public static class Direction
    {
        [StringValue("A>B")]
        public const string AtoB = "A>B";

        [StringValue("B>A")]
        public const string BtoA = "B>A";
    }
}
