/*
 * Attaches a text to an enum field, which EnumExtensions.GetDescription and
 * EnumHelper.GetValueFromDescription read back.
 */
using System;

namespace Ralsanex.Common.Enums
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class DescriptionAttribute : Attribute
    {
        public DescriptionAttribute(string description)
        {
            Description = description;
        }

        public string Description { get; private set; }
    }
}
