/*
 * Describes one float parameter for lookup: an inclusive range that IsValid checks, a fallback
 * default, the XML section the value belongs to, and optionally a named group with a nesting
 * depth. TestSummaryHelper reads ItemType, Group and GroupLevel to build the XPath for the node.
 * When IsValid fails, GetValidValueFromMDF returns DefaultValue as text in place of the value.
 */
using System.Windows.Forms;

namespace Ralsanex.Protocol.Design.DataExtractor
{
    class LookupFloatItem : LookUpItem<float>
    {
        private float maxValue;
        private float minValue;
        /// <summary>
        /// Stays 0 unless a constructor takes a default, so an out-of-range value is then turned
        /// into "0".
        /// </summary>
        private float defaultValue=0;
        private XMLSectionType itemType;
        private string group;
        private ushort groupLevel = 0;

        /// <summary>
        /// Constructor for Float values
        /// </summary>
        /// <param name="MaxValue">Maximum value</param>
        /// <param name="MinValue">Minimum value</param>
        public LookupFloatItem(float MaxValue, float MinValue, XMLSectionType ItemType)
        {
            maxValue = MaxValue;
            minValue = MinValue;
            itemType = ItemType;
        }

        public LookupFloatItem(float MaxValue, float MinValue, float DefaultValue, XMLSectionType ItemType)
        {
            maxValue = MaxValue;
            minValue = MinValue;
            defaultValue = DefaultValue;
            itemType = ItemType;
        }

        /// <summary>
        /// Leaves the default at 0 and GroupLevel at 0.
        /// </summary>
        public LookupFloatItem(float MaxValue, float MinValue, XMLSectionType ItemType, string Group)
        {
            maxValue = MaxValue;
            minValue = MinValue;
            itemType = ItemType;
            group = Group;
        }

        public LookupFloatItem(float MaxValue, float MinValue, float DefaultValue, XMLSectionType ItemType, string Group, ushort GroupLevel)
        {
            maxValue = MaxValue;
            minValue = MinValue;
            defaultValue = DefaultValue;
            itemType = ItemType;
            group = Group;
            groupLevel = GroupLevel;
        }

        /// <summary>
        /// Method to check for valid values
        /// </summary>
        /// <param name="ParamValue">Value to be checked</param>
        /// <returns>True if valid, False otherwise</returns>
        public override bool IsValid(float ParamValue)
        {
            // The range is checked unless both limits are zero, in which case every value passes.
            if (this.maxValue != 0 || this.minValue != 0)
            {
                // Inclusive at both ends: with min 0 and max 10, 10 passes and 10.5 fails. NaN
                // fails every comparison, so it is rejected whenever the range applies.
                return ((ParamValue >= this.minValue) && (ParamValue <= this.maxValue));
            }
            else
            {
                return true;
            }
        }

        public float DefaultValue
        {
            get { return defaultValue; }
        }

        public string Group
        {
            get
            {
                return group;
            }            
        }

        public ushort GroupLevel
        {
            get
            {
                return groupLevel;
            }
        }
        public override XMLSectionType ItemType
        {
            get
            {
                return itemType;
            }
        }
    }
}
