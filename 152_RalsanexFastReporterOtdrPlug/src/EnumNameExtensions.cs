using System;
using System.ComponentModel;

namespace Ralsanex.FastReporter.OtdrPlug
{
    internal static class EnumNameExtensions
    {
        /// <summary>
        /// The name a value stands for outside the plug-in (a tab page id, an option code): its description, else
        /// its own name.
        /// </summary>
        internal static string ToNameString(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attributes = field == null ? new DescriptionAttribute[0] : (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length > 0 ? attributes[0].Description : value.ToString();
        }
    }
}
