using System;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
    /// <summary>
    /// The class identifier of an EEPROM record type, which the XML form of the EEPROM writes
    /// beside each record.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class EepromGuidAttribute : Attribute
    {
        private readonly string value;

        public EepromGuidAttribute(string value)
        {
            this.value = value;
        }

        public string Value
        {
            get { return value; }
        }
    }
}
