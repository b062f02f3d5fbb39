using System;

namespace Ralsanex.Ppm.Common
{
    /// <summary>
    /// Display text of an enum field, read by EnumExtensions.GetDescription and
    /// EnumHelper.GetValueFromDescription.
    /// </summary>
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
