/*
 * Describes, for each named parameter or result read from a test definition, which values it
 * accepts and which section and group it came from. LookUpItem<T> supplies an accept-everything
 * IsValid and requires an ItemType. The string, integer and enum items store limits given once at
 * construction and test a candidate value against them. LookupIntItem keeps its bounds as text and
 * converts them, together with the candidate, to the integer width named by its storage type
 * before passing them to the matching IntValidator overload. MDFExtracter builds these items and
 * keys them by name in its lookup table.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Design.DataExtractor
{
    //Generic item holding Parameter valid values and type information
    abstract class LookUpItem<T>
    {
        /// <summary>
        /// Checks if the value passed is valid to the item
        /// </summary>
        public virtual bool IsValid(T ParamValue)
        {
            return true;
        }

        /// <summary>
        /// Section Type
        /// </summary>
        public abstract XMLSectionType ItemType { get; }
    }

    /// <summary>
    /// String-valued item; a zero maximum length stands for no length limit, and the constructors
    /// without a MaxLength leave it at zero.
    /// </summary>
    class LookupStringItem : LookUpItem<string>
    {
        private readonly uint maxLength;
        private readonly XMLSectionType itemType;
        private string group;
        /// <summary>
        /// Group stays null and GroupLevel stays 0 when one of the two constructors without them is
        /// used.
        /// </summary>
        private ushort groupLevel;

        public LookupStringItem(uint MaxLength, XMLSectionType ItemType)
        {
            // empty group
            this.maxLength = MaxLength;
            this.itemType = ItemType;
        }

        public LookupStringItem(XMLSectionType ItemType)
        {
            this.itemType = ItemType;
        }
        public LookupStringItem(uint MaxLength, XMLSectionType ItemType, string Group, ushort GroupLevel)
        {
            this.maxLength = MaxLength;
            this.itemType = ItemType;
            this.group = Group;
            this.groupLevel = GroupLevel;
        }

        public LookupStringItem(XMLSectionType ItemType, string Group, ushort GroupLevel)
        {
            this.itemType = ItemType;
            this.group = Group;
            this.groupLevel = GroupLevel;
        }
        public override bool IsValid(string ParamValue)
        {
            // Example: with maxLength 8, "abcdefgh" passes and "abcdefghi" fails; with maxLength 0
            // every string passes.
            return this.maxLength == 0 || ParamValue.Length <= this.maxLength;
        }

        public string Group
        {
            get { return this.group; }
        }

        public ushort GroupLevel
        {
            get { return this.groupLevel; }
        }
        public override XMLSectionType ItemType
        {
            get { return this.itemType; }
        }
    }

    /// <summary>
    /// Integer item whose bounds, default and storage type are kept as the strings read from the
    /// definition, so the bound text is only parsed when a value is checked.
    /// </summary>
    class LookupIntItem : LookUpItem<string>
    {
        private readonly string maxValue;
        private readonly string minValue;
        private readonly string defaultValue;
        private readonly string intType;
        private readonly XMLSectionType itemType;
        private string group;
        private ushort groupLevel;

        public LookupIntItem(string MaxValue, string MinValue, string DefaultValue, XMLSectionType ItemType, string Group, ushort GroupLevel, string IntType)
        {
            this.maxValue = MaxValue;
            this.minValue = MinValue;
            this.defaultValue = DefaultValue;
            this.itemType = ItemType;
            this.group = Group;
            this.groupLevel = GroupLevel;
            this.intType = IntType;
        }

        public override bool IsValid(string ParamValue)
        {
            // With no bounds at all, any value is accepted, even for an unknown storage type; the
            // builder in MDFExtracter sets both bounds or neither.
            if (string.IsNullOrEmpty(maxValue ) && string.IsNullOrEmpty(minValue))return true;
            // Bounds and candidate are converted to the same width so the comparison happens in
            // that type; a candidate outside the type's range makes Convert throw
            // OverflowException rather than return false. Example for "uint8" with min "10" and
            // max "20": "15" gives true, "25" gives false, "300" throws.
            switch (intType)
            {
                case "uint8":
                    // An empty max falls back to the type's largest value, e.g. 255 for uint8.
                    return IntValidator.IsValid(string.IsNullOrEmpty(this.maxValue) ? byte.MaxValue : Convert.ToByte(this.maxValue), Convert.ToByte(this.minValue), Convert.ToByte(ParamValue));
                case "uint16":
                    return IntValidator.IsValid(string.IsNullOrEmpty(this.maxValue) ? ushort.MaxValue : Convert.ToUInt16(this.maxValue), Convert.ToUInt16(this.minValue), Convert.ToUInt16(ParamValue));
                case "uint32":
                    return IntValidator.IsValid(string.IsNullOrEmpty(this.maxValue) ? uint.MaxValue : Convert.ToUInt32(this.maxValue), Convert.ToUInt32(this.minValue), Convert.ToUInt32(ParamValue));
                case "uint64":
                    return IntValidator.IsValid(string.IsNullOrEmpty(this.maxValue) ? ulong.MaxValue : Convert.ToUInt64(this.maxValue), Convert.ToUInt64(this.minValue), Convert.ToUInt64(ParamValue));
                case "int8":
                    return IntValidator.IsValid(string.IsNullOrEmpty(this.maxValue) ? sbyte.MaxValue : Convert.ToSByte(this.maxValue), Convert.ToSByte(this.minValue), Convert.ToSByte(ParamValue));
                case "int16":
                    return IntValidator.IsValid(string.IsNullOrEmpty(this.maxValue) ? short.MaxValue : Convert.ToInt16(this.maxValue), Convert.ToInt16(this.minValue), Convert.ToInt16(ParamValue));
                case "int32":
                    return IntValidator.IsValid(string.IsNullOrEmpty(this.maxValue) ? int.MaxValue : Convert.ToInt32(this.maxValue), Convert.ToInt32(this.minValue), Convert.ToInt32(ParamValue));
                case "int64":
                    return IntValidator.IsValid(string.IsNullOrEmpty(this.maxValue) ? long.MaxValue : Convert.ToInt64(this.maxValue), Convert.ToInt64(this.minValue), Convert.ToInt64(ParamValue));
                // A storage type outside the eight listed names rejects every value once bounds
                // are present.
                default:
                    return false;
            }
        }
        public string DefaultValue
        {
            get { return this.defaultValue; }
        }

        public string Group
        {
            get { return this.group; }
        }

        public ushort GroupLevel
        {
            get { return this.groupLevel; }
        }

        public override XMLSectionType ItemType
        {
            get { return this.itemType; }
        }
    }

    /// <summary>
    /// Inclusive range checks, one overload per width; Min equal to Max accepts exactly that value,
    /// and Min above Max accepts nothing.
    /// </summary>
    static class IntValidator
    {
        public static bool IsValid(byte Max, byte Min, byte IntVal)
        {
            return (IntVal >= Min && IntVal <= Max);
        }
        public static bool IsValid(ushort Max, ushort Min, ushort IntVal)
        {
            return (IntVal >= Min && IntVal <= Max);
        }

        public static bool IsValid(uint Max, uint Min, uint IntVal)
        {
            return (IntVal >= Min && IntVal <= Max);
        }

        public static bool IsValid(ulong Max, ulong Min, ulong IntVal)
        {
            return (IntVal >= Min && IntVal <= Max);
        }

        public static bool IsValid(sbyte Max, sbyte Min, sbyte IntVal)
        {
            return (IntVal >= Min && IntVal <= Max);
        }

        public static bool IsValid(short Max, short Min, short IntVal)
        {
            return (IntVal >= Min && IntVal <= Max);
        }

        public static bool IsValid(int Max, int Min, int IntVal)
        {
            return (IntVal >= Min && IntVal <= Max);
        }

        public static bool IsValid(long Max, long Min, long IntVal)
        {
            return (IntVal >= Min && IntVal <= Max);
        }
    }

    /// <summary>
    /// Enum item mapping each display name to the value stored for it; the inherited IsValid taking
    /// a whole dictionary keeps the accept-all default.
    /// </summary>
    class LookupEnumItem : LookUpItem<Dictionary<string, string>>
    {
        private readonly Dictionary<string, string> expValues;
        private readonly string defaultValue;
        private readonly XMLSectionType itemType;
        private string group;
        private ushort groupLevel;

        public LookupEnumItem(Dictionary<string, string> ExpValues, string DefaultValue, XMLSectionType ItemType)
        {
            this.expValues = ExpValues;
            this.defaultValue = DefaultValue;
            this.itemType = ItemType;
        }

        public LookupEnumItem(Dictionary<string, string> ExpValues, string DefaultValue, XMLSectionType ItemType,
                              string Group, ushort GroupLevel)
        {
            this.expValues = ExpValues;
            this.defaultValue = DefaultValue;
            this.itemType = ItemType;
            this.group = Group;
            this.groupLevel = GroupLevel;
        }
        /// <summary>
        /// An overload, not an override: it takes a display name and checks it against the keys, so
        /// matching is on display names and is case-sensitive under the default string comparer the
        /// builder uses.
        /// </summary>
        public bool IsValid(string ParamDisplayName)
        {
            return (this.expValues.ContainsKey(ParamDisplayName));
        }
        /// <summary>
        /// Translates a display name to its stored value; a name not in the map throws
        /// KeyNotFoundException, so IsValid is the check to run first.
        /// </summary>
        public string ActualValue(string ParamDisplayName)
        {
            return this.expValues[ParamDisplayName];
        }

        public string DefaultValue
        {
            get { return this.defaultValue; }
        }

        public string Group
        {
            get { return this.group; }
        }

        public ushort GroupLevel
        {
            get{ return this.groupLevel; }
        }

        public override XMLSectionType ItemType
        {
            get { return this.itemType; }
        }
    }
}
