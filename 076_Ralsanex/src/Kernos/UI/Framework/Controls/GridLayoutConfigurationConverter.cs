/*
 * Converts a grid layout configuration to and from text holding two integers, columns then rows,
 * joined by the culture's list separator. It can also describe the value as a two-int constructor
 * call for designer code generation. ConvertFrom and ConvertTo use the same text order, so a value
 * written to text reads back with the same counts. GetProperties and CreateInstance let a property
 * grid expand the value into its two counts and rebuild it from them after an edit.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace Ralsanex.Kernos.UI.Framework.Controls
{
    class GridLayoutConfigurationConverter : TypeConverter
    {
        #region CanConvertFrom
        /// <summary>
        /// Only strings are added to what the base converter accepts, and ConvertFrom handles that
        /// string case itself.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return ((sourceType == typeof(string)) || base.CanConvertFrom(context, sourceType));
        }
        #endregion

        #region ConvertFrom
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Input that is not a string is left to the base converter.
            string str = value as string;
            if (str == null)
            {
                return base.ConvertFrom(context, culture, value);
            }
            string s = str.Trim();
            // Blank or whitespace-only text yields null rather than a configuration.
            if (s.Length == 0)
            {
                return null;
            }
            if (culture == null)
            {
                culture = CultureInfo.CurrentCulture;
            }
            // Only the first character of the list separator is used to split, so with a comma
            // separator "4, 3" becomes "4" and " 3".
            char c = culture.TextInfo.ListSeparator[0];
            string[] strArray = s.Split(new char[]{ c });
            int[] nums = new int[strArray.Length];
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(int));
            for (int i = 0; i < nums.Length; i++)
            {
                // Each piece goes through the int converter with the same culture, and a piece
                // that is not a number throws here, before the count check below.
                nums[i] = (int)converter.ConvertFromString(context, culture, strArray[i]);
            }
            // The count is checked only after every piece has parsed, so "1,2,3" throws an
            // ArgumentException. For example, "4,3" gives nums {4,3}, and the constructor receives
            // 3 and then 4.
            if (nums.Length != 2)
            {
                throw new ArgumentException();
            }

            // The parsed values are passed to the two-int constructor rows first, then columns,
            // the reverse of the text order.
            return new GridLayoutConfiguration(nums[1], nums[0]);
        }
        #endregion
        
        #region ConvertTo
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // The destination type is checked first, so a null destination throws even for values
            // this converter would not handle.
            if (destinationType == null)
            {
                throw new ArgumentNullException("destinationType");
            }
            if (value is GridLayoutConfiguration)
            {
                if (destinationType == typeof(string))
                {
                    GridLayoutConfiguration config = (GridLayoutConfiguration)value;
                    if (culture == null)
                    {
                        culture = CultureInfo.CurrentCulture;
                    }
                    // A space follows the separator, so 4 columns and 3 rows under a comma
                    // separator give "4, 3", which ConvertFrom splits and parses back to the same
                    // counts.
                    string separator = culture.TextInfo.ListSeparator + " ";
                    TypeConverter converter = TypeDescriptor.GetConverter(typeof(int));
                    string[] strArray = new string[2];
                    int index = 0;

                    // Columns are written first and rows second, the same order GetProperties
                    // gives the sub-properties.
                    strArray[index++] = converter.ConvertToString(context, culture, config.NumberOfColumns);
                    strArray[index++] = converter.ConvertToString(context, culture, config.NumberOfRows);
                    return string.Join(separator, strArray);
                }
                if (destinationType == typeof(InstanceDescriptor))
                {
                    GridLayoutConfiguration config = (GridLayoutConfiguration)value;
                    // An InstanceDescriptor lets designer serialization emit a call to the two-int
                    // constructor. If no such constructor is found, the request falls through to
                    // the base converter.
                    ConstructorInfo info = typeof(GridLayoutConfiguration).GetConstructor(new Type[] { typeof(int), typeof(int) });
                    if (info != null)
                    {
                        // The generated constructor call passes rows first, then columns, the same
                        // order ConvertFrom passes to the same constructor.
                        return new InstanceDescriptor(info, new object[] { config.NumberOfRows, config.NumberOfColumns });
                    }
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
        #endregion 
 
        #region CreateInstance
        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            if (propertyValues == null)
            {
                throw new ArgumentNullException("propertyValues");
            }
            // A property grid passes the edited sub-property values keyed by name. A missing value
            // or one that is not a boxed int raises an ArgumentException.
            object numberOfRows = propertyValues["NumberOfRows"];
            object numberOfColumns = propertyValues["NumberOfColumns"];
            if (((numberOfRows == null) || (numberOfColumns == null)) || !(numberOfRows is int & numberOfColumns is int))
            {
                throw new ArgumentException();
            }

            return new GridLayoutConfiguration((int)numberOfRows, (int)numberOfColumns);
        }
        #endregion

        #region GetCreateInstanceSupported
        /// <summary>
        /// Returning true tells callers that a change to a sub-property must rebuild the value
        /// through CreateInstance rather than set it on the existing instance.
        /// </summary>
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        #endregion
        
        #region GetProperties
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // Sorting by this name list puts columns before rows, matching the text form.
            return TypeDescriptor.GetProperties(typeof(GridLayoutConfiguration), attributes).Sort(new string[] { "NumberOfColumns", "NumberOfRows" });
        }
        #endregion 
 
        #region GetPropertiesSupported
        /// <summary>
        /// Returning true makes the value expandable in a property grid, showing the properties
        /// returned by GetProperties.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        #endregion
    }
}
