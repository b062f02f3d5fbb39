/*
 * Holds one named summary entry, made of a name, a value and a list of ids; assigning null to any
 * of the three throws ArgumentException.
 */
using System;
using Ralsanex.Mxp.Module.Common.Properties;

namespace Ralsanex.Mxp.Module.Common.Validations
{
    public class SummaryElement
    {
        /// <summary>
        /// The second argument is stored as ElementValue. Both values pass through the
        /// null-rejecting setters, so a null for either throws here. IdList is not set and stays
        /// null until it is assigned.
        /// </summary>
        public SummaryElement(string elementName, string elementType)
        {
            ElementName = elementName;
            ElementValue = elementType;
        }

        private string elementName;
        public string ElementName
        {
            get
            {
                return elementName;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentException("Element name is null.");
                }
                elementName = value;
            }
        }
        
        private string elementValue;
        public string ElementValue
        {
            get
            {
                return elementValue;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentException(Resources.MdfElementEmpty);
                }
                elementValue = value;
            }
        }
        /// <summary>
        /// Starts as null; only assignment through IdList is null-checked.
        /// </summary>
        private System.Collections.Generic.List<string> idList;

        public System.Collections.Generic.List<string> IdList
        {
            get
            {
                return idList;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentException(Resources.MdfElementEmpty);
                }
                idList = value;
            }
        }
    }    
}
