using System;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
    /// <summary>
    /// How a field of an EEPROM record is named in the XML form of the EEPROM: its alternative
    /// name there, the name older files gave it, and whether its fiber code is converted.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class EepromFieldAttribute : Attribute
    {
        private readonly string originalName;

        public EepromFieldAttribute(string originalName)
        {
            this.originalName = originalName;
        }

        /// <summary>The field's name in the record's serialization.</summary>
        public string OriginalName
        {
            get { return originalName; }
        }

        public string AlternativeName { get; set; }

        public bool HasAlternativeName
        {
            get { return !string.IsNullOrEmpty(AlternativeName); }
        }

        public string OldName { get; set; }

        public bool HasOldName
        {
            get { return !string.IsNullOrEmpty(OldName); }
        }

        public bool ModifyFiberCode { get; set; }
    }
}
