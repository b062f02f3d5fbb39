using System;

namespace Ralsanex.Protocol.Design.Presentation.CF
{
    /// <summary>
    /// Enum helpers of the compact-framework era (the compact framework has no Enum.GetValues): the values of an
    /// enum type in declaration order, e.g. the RFC 2544 frame sizes or the cable pairs.
    /// </summary>
    public static class EnumEx
    {
        public static Array GetValues(Type enumType)
        {
            return Enum.GetValues(enumType);
        }
    }
}
