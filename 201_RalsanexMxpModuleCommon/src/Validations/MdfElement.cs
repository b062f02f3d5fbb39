/*
 * Describes one tag from a definition file: its name, its declared type, its allowed enumeration
 * values, and a list of acceptable types that the comparer checks for tags named "type". Each
 * property setter throws ArgumentException on null, using a message from the resources.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Mxp.Module.Common.Properties;

namespace Ralsanex.Mxp.Module.Common.Validations
{
    public class MdfElement
    {
        private string nodeName;
        private string elementType;
        private List<string> enumValue;
        private List<string> typeList;

        public MdfElement(string elementType, List<string> enumValue, string nodeName)
        {
            ElementType = elementType;
            EnumValue = enumValue;
            // The name goes straight to the field and skips the ElementName null check. The type
            // and enum values pass through their setters and throw on null.
            this.nodeName = nodeName;
        }

        public string ElementType
        {
            get => elementType;
            set
            {
                if (value == null)
                {
                    throw new ArgumentException(Resources.Element_Type_Null);
                }

                elementType = value;
            }
        }

        public string ElementName
        {
            get => nodeName;
            set
            {
                if (value == null)
                {
                    throw new ArgumentException(Resources.Element_Name_Null);
                }

                nodeName = value;
            }
        }

        /// <summary>
        /// The constructor does not set this, so it stays null until assigned.
        /// </summary>
        public List<string> TypeList
        {
            get => typeList;
            set
            {
                if (value == null)
                {
                    throw new ArgumentException(Resources.Element_Type_List_Null);
                }

                typeList = value;
            }
        }

        public List<string> EnumValue
        {
            get => enumValue;
            set
            {
                if (value == null)
                {
                    throw new ArgumentException(Resources.Element_Value_Null);
                }

                enumValue = value;
            }
        }
    }
}
