using System;
using System.Linq;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Converts a value to String format and from String format to value.
    /// 
    /// This is used to trap invalid values at the data entry point. Values that cannot 
    /// be converted from string will fail and valid value will not be passed to Value property.
    /// </summary>
    public interface IValueFormatter<T>
    {
        /// <summary>
        /// Converts the value@T into a String format.
        /// </summary>
        string GetString(T value);

        /// <summary>
        /// Converts the String value into type@T.
        /// 
        /// Throws an exception if the value is not valid.
        /// </summary>
        T GetValue(string textValue);
    }
}
