using System;
using System.Globalization;
using Ralsanex.Otdr.SignalProcessing.Properties;

namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// Thrown when a value a computation needs is not set or not valid: its name and value.
    /// </summary>
    [Serializable]
    public class InvalidDataException : Exception
    {
        public InvalidDataException()
        {
        }

        public InvalidDataException(string message)
            : base(message)
        {
        }

        public InvalidDataException(string name, object value)
            : base(string.Format(CultureInfo.CurrentCulture, Resources.InvalidDataExceptionMessage, name, value))
        {
            this.Name = name;
            this.Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; private set; }
    }
}
