using System;

namespace Ralsanex.Optical.PX1OpmConverter.PX1.Attributes
{
    /// <summary>
    /// The text the meter's JSON uses for an enum member or a constant.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringValueAttribute : Attribute
    {
        public StringValueAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
