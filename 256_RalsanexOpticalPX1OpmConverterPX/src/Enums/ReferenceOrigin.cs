/*
 * Origins of a reference value; Unknown is member zero and the fallback for text
 * ReferenceOriginConverter does not recognise.
 */
using Ralsanex.Optical.PX1OpmConverter.PX1.Attributes;
using Ralsanex.Optical.PX1OpmConverter.PX1.Converters;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Ralsanex.Optical.PX1OpmConverter.PX1.Enums
{
    public enum ReferenceOrigin
    {
        Unknown,
        Measured,
        Manual,
        Remote
    }
}
