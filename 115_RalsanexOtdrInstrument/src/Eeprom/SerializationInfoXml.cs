using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Globalization;
using System.Xml;
using Ralsanex.Kernos;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
    /// <summary>
    /// Class SerializationInfoXml.
    /// Implements the <see cref="Ralsanex.Kernos.ISerializationInfo" />
    /// </summary>
    /// <seealso cref="Ralsanex.Kernos.ISerializationInfo" />
    internal class SerializationInfoXml : ISerializationInfo
    {
        /// <summary>
        /// Every element carries this attribute holding the numeric VarEnum value, for example "5"
        /// for VT_R8 or "9" for VT_DISPATCH on nested objects.
        /// </summary>
        private const string VariantType = "vt";
        private const string ClassId = "clsid";
        /// <summary>
        /// No zone suffix is written, so the reader has to parse this exact pattern back with
        /// ParseExact.
        /// </summary>
        private const string DateTimeFormat = "yyyy-MM-ddTHH:mm:ss";
        private const string CountItem = "Count";
        /// <summary>
        /// A container element named like "XxxList" or "Xxxs" loses this suffix to give the name of
        /// its array items.
        /// </summary>
        private const string ArrayListSuffix = "List";
        private const string ArraySSuffix = "s";
        private const string GuidFormat = "B";
        /// <summary>
        /// G14 keeps 14 significant digits, so a double that needs 15 to 17 digits does not survive
        /// an XML round trip bit for bit.
        /// </summary>
        private const string FloatingFormat = "G14";
        private const string NaNSymbol = "NAN";
        private const string PositiveInfinity = "INF";
        private const string NegativeInfinity = "-INF";

        /// <summary>
        /// This field is static but is rebuilt by every constructor, so all instances share the
        /// last clone made.
        /// </summary>
        private static CultureInfo FloatingPoint;
        private XmlDocument topLevelDocument;
        private XmlNode currentObjectNode;
        /// <summary>
        /// This is the cursor for SelectNode's sequential lookup; a fresh instance has it null and
        /// starts with a full search.
        /// </summary>
        private XmlNode lastSelectedNode;
        private StreamingContext context = new StreamingContext(StreamingContextStates.Persistence);
        private Type serializingObjectType;
        /// <summary>
        /// This is keyed by the field name the object passes in (OriginalName), not by the XML
        /// element name.
        /// </summary>
        private Dictionary<string, EepromFieldAttribute> fieldAttributes = new Dictionary<string, EepromFieldAttribute>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SerializationInfoXml"/> class.
        /// </summary>
        /// <param name="xmlNode">The XML node.</param>
        /// <exception cref="System.ArgumentNullException">xmlNode</exception>
        public SerializationInfoXml(XmlNode xmlNode)
        {
            if (xmlNode == null)
            {
                throw new ArgumentNullException("xmlNode");
            }

            currentObjectNode = xmlNode;
            // Elements are created through the owning document, so a plain node has to supply its
            // OwnerDocument instead.
            topLevelDocument = xmlNode as XmlDocument;
            if (topLevelDocument == null)
            {
                topLevelDocument = xmlNode.OwnerDocument;
            }

            // The invariant culture is cloned so the symbols for NaN and infinity can be changed
            // without touching the shared instance.
            FloatingPoint = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            FloatingPoint.NumberFormat.NaNSymbol = NaNSymbol;
            FloatingPoint.NumberFormat.NegativeInfinitySymbol = NegativeInfinity;
            FloatingPoint.NumberFormat.PositiveInfinitySymbol = PositiveInfinity;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SerializationInfoXml"/> class.
        /// </summary>
        /// <param name="xmlNode">The XML node.</param>
        /// <param name="context">The context.</param>
        public SerializationInfoXml(XmlNode xmlNode, StreamingContext context)
            : this(xmlNode)
        {
            this.context = context;
        }

        /// <summary>
        /// Adds the value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        /// <param name="type">The type.</param>
        public void AddValue(String name, Object value, Type type)
        {
            // A null value writes no element, so on reading the field is missing and a reference
            // read returns null.
            if (value == null)
            {
                return;
            }

            if (type.IsArray)
            {
                // This must run before AddArrayValue, because ConvertFieldName inside it reads the
                // remapping entry added here.
                ReplaceArrayName(name);
                AddArrayValue(name, value, type);
                return;
            }

            if (type.IsEnum)
            {
                // Enums are rejected here, so callers have to cast them to an integer and use an
                // integer overload.
                throw new NotSupportedException(string.Format(
                    CultureInfo.InvariantCulture,
                    "The type of add value for XML node {0} is enum and should be integer.",
                    serializingObjectType.FullName + "." + name));
            }

            // Use internal data type because the point precision could be out of order.
            if (type.Equals(typeof(String)))
            {
                AddValueType(ConvertFieldName(name), (string)value, VarEnum.VT_BSTR);
                return;
            }

            if (type.Equals(typeof(TimeSpan)))
            {
                // TimeSpan is stored as total seconds, for example 1.5 s becomes "1.5", and is
                // read back with TimeSpan.FromSeconds.
                AddValueType(ConvertFieldName(name), ((TimeSpan)value).TotalSeconds.ToString(CultureInfo.InvariantCulture),
                    VarEnum.VT_R8);
                return;
            }

            if (type.Equals(typeof(Version)))
            {
                AddVersionValue(name, (Version)value);
                return;
            }

            AddReferenceType(ConvertFieldName(name), value, type);
        }

        /// <summary>
        /// Adds the value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public void AddValue(String name, UInt64 value)
        {
            // Each overload tags its element with the VarEnum code of its value type, which is
            // written as the vt attribute.
            AddValueType(ConvertFieldName(name), value.ToString(CultureInfo.InvariantCulture), VarEnum.VT_UI8);
        }

        /// <summary>
        /// Adds the value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public void AddValue(String name, UInt32 value)
        {
            AddValueType(ConvertFieldName(name), value.ToString(CultureInfo.InvariantCulture), VarEnum.VT_UI4);
        }

        /// <summary>
        /// Adds the value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public void AddValue(String name, UInt16 value)
        {
            // UInt16 is widened and tagged VT_UI4, because the tags are fixed by the stored format
            // and not by the CLR type.
            AddValueType(ConvertFieldName(name), value.ToString(CultureInfo.InvariantCulture), VarEnum.VT_UI4);
        }

        /// <summary>
        /// Adds the value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public void AddValue(String name, float value)
        {
            // The FloatingPoint culture writes NaN and the infinities as NAN, INF and -INF, and
            // GetSingle reads them back.
            AddValueType(ConvertFieldName(name), value.ToString(FloatingFormat, FloatingPoint), VarEnum.VT_R4);
        }

        /// <summary>
        /// Adds the value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public void AddValue(String name, SByte value)
        {
            // SByte and char both get the VT_I1 tag, but a char is written as its character, so
            // reading it as an SByte would fail.
            AddValueType(ConvertFieldName(name), value.ToString(CultureInfo.InvariantCulture), VarEnum.VT_I1);
        }

        /// <summary>
        /// Adds the value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public void AddValue(String name, Object value)
        {
            if (value == null)
            {
                return;
            }

            Type type = value.GetType();
            ((ISerializationInfo)this).AddValue(name, value, type);
        }

        /// <summary>
        /// Adds the value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public void AddValue(String name, Int64 value)
        {
            AddValueType(ConvertFieldName(name), value.ToString(CultureInfo.InvariantCulture), VarEnum.VT_I8);
        }

        /// <summary>
        /// Adds the value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public void AddValue(String name, Int32 value)
        {
            EepromFieldAttribute attribute;
            if (fieldAttributes.TryGetValue(name, out attribute) && attribute.ModifyFiberCode)
            {
                // A field marked ModifyFiberCode is written as the stored fiber code, and GetInt32
                // maps it back when reading.
                value = (int)EepromBase.GetOtdrDataFiberCode((Kernos.Optical.FiberCode)value);
            }

            AddValueType(ConvertFieldName(name), value.ToString(CultureInfo.InvariantCulture), VarEnum.VT_I4);
        }

        /// <summary>
        /// Adds the value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public void AddValue(String name, Int16 value)
        {
            // Int16 and byte are widened and tagged VT_I4, like UInt16.
            AddValueType(ConvertFieldName(name), value.ToString(CultureInfo.InvariantCulture), VarEnum.VT_I4);
        }

        /// <summary>
        /// Adds the value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public void AddValue(String name, double value)
        {
            EepromFieldAttribute attribute;
            if (fieldAttributes.TryGetValue(name, out attribute) && attribute.HasOldName)
            {
                // A field with an old name is written twice: first as an integer under its old
                // name, then in full under its current name. Convert.ToInt32 rounds to even, so
                // 20.5 becomes 20.
                int intValue = System.Convert.ToInt32(value);
                AddValueType(attribute.OldName, intValue.ToString(CultureInfo.InvariantCulture), VarEnum.VT_I4);
            }

            AddValueType(ConvertFieldName(name), value.ToString(FloatingFormat, FloatingPoint), VarEnum.VT_R8);
        }

        /// <summary>
        /// Adds the value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public void AddValue(String name, decimal value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Adds the value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public void AddValue(String name, DateTime value)
        {
            // The DateTime Kind is not recorded, and GetDateTime reads the value back with
            // AdjustToUniversal.
            AddValueType(ConvertFieldName(name), value.ToString(DateTimeFormat, CultureInfo.InvariantCulture),
                VarEnum.VT_DATE);
        }

        /// <summary>
        /// Adds the value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public void AddValue(String name, char value)
        {
            AddValueType(ConvertFieldName(name), value.ToString(CultureInfo.InvariantCulture), VarEnum.VT_I1);
        }

        /// <summary>
        /// Adds the value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public void AddValue(String name, byte value)
        {
            AddValueType(ConvertFieldName(name), value.ToString(CultureInfo.InvariantCulture), VarEnum.VT_I4);
        }

        /// <summary>
        /// Adds the value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public void AddValue(String name, bool value)
        {
            // A boolean is written as the integer 0 or 1, and GetBoolean treats any nonzero
            // integer as true.
            int intValue = 0;
            if (value)
            {
                intValue = 1;
            }

            AddValueType(ConvertFieldName(name), intValue.ToString(CultureInfo.InvariantCulture), VarEnum.VT_I4);
        }

        /// <summary>
        /// Gets or sets the name of the assembly.
        /// </summary>
        /// <value>The name of the assembly.</value>
        public string AssemblyName
        {
            get
            {
                throw new NotSupportedException();
            }

            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Gets or sets the full name of the type.
        /// </summary>
        /// <value>The full name of the type.</value>
        public string FullTypeName
        {
            get
            {
                throw new NotSupportedException();
            }

            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Gets the boolean.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>System.Boolean.</returns>
        public bool GetBoolean(String name)
        {
            string value = GetNodeValue(name);
            // Plain int.Parse uses the current culture, unlike the other readers here.
            return !(int.Parse(value) == 0);
        }

        /// <summary>
        /// Gets the byte.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>System.Byte.</returns>
        public byte GetByte(String name)
        {
            string value = GetNodeValue(name);
            return byte.Parse(value, NumberStyles.Any, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gets the character.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>System.Char.</returns>
        public char GetChar(String name)
        {
            string value = GetNodeValue(name);
            return System.Convert.ToChar(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gets the date time.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>System.DateTime.</returns>
        public DateTime GetDateTime(String name)
        {
            string value = GetNodeValue(name);
            // The text must match DateTimeFormat exactly or a FormatException is thrown.
            return DateTime.ParseExact(value, DateTimeFormat, CultureInfo.InvariantCulture,
                DateTimeStyles.AdjustToUniversal);
        }

        /// <summary>
        /// Gets the decimal.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>System.Decimal.</returns>
        public decimal GetDecimal(String name)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the double.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>System.Double.</returns>
        public Double GetDouble(String name)
        {
            string value = GetNodeValue(name);
            // This parses with the same culture as the writer, so NAN, INF and -INF come back as
            // NaN and the infinities.
            return double.Parse(value, NumberStyles.Float, FloatingPoint);
        }

        /// <summary>
        /// Gets the int16.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>System.Int16.</returns>
        public Int16 GetInt16(String name)
        {
            string value = GetNodeValue(name);
            return short.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gets the int32.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>System.Int32.</returns>
        public Int32 GetInt32(String name)
        {
            string value = GetNodeValue(name);
            int intValue = int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
            EepromFieldAttribute attribute;
            // This is the reverse of the fiber-code mapping in AddValue(Int32).
            if (fieldAttributes.TryGetValue(name, out attribute) && attribute.ModifyFiberCode)
            {
                return (int)EepromBase.GetFiberCode(intValue);
            }

            return intValue;
        }

        /// <summary>
        /// Gets the int64.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>System.Int64.</returns>
        public Int64 GetInt64(String name)
        {
            string value = GetNodeValue(name);
            return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gets the s byte.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>System.SByte.</returns>
        public sbyte GetSByte(String name)
        {
            string value = GetNodeValue(name);
            return sbyte.Parse(value, NumberStyles.Any, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gets the single.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>System.Single.</returns>
        public float GetSingle(String name)
        {
            string value = GetNodeValue(name);
            return float.Parse(value, NumberStyles.Float, FloatingPoint);
        }

        /// <summary>
        /// Gets the string.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>System.String.</returns>
        public String GetString(String name)
        {
            return GetNodeValue(name);
        }

        /// <summary>
        /// Gets the u int16.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>System.UInt16.</returns>
        public UInt16 GetUInt16(String name)
        {
            string value = GetNodeValue(name);
            return ushort.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gets the u int32.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>System.UInt32.</returns>
        public UInt32 GetUInt32(String name)
        {
            string value = GetNodeValue(name);
            return uint.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gets the u int64.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>System.UInt64.</returns>
        public UInt64 GetUInt64(String name)
        {
            string value = GetNodeValue(name);
            return ulong.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="type">The type.</param>
        /// <returns>System.Object.</returns>
        public object GetValue(String name, Type type)
        {
            // Array reads mirror AddValue step for step, so the remapping entry has to be added
            // before the name is converted.
            if (type.IsArray)
            {
                ReplaceArrayName(name);
                return GetArrayValue(name, type);
            }

            // Use internal data type because the point precision could be out of order.
            if (type.Equals(typeof(TimeSpan)))
            {
                return GetTimeSpanValue(name);
            }
            
            if (type.Equals(typeof(Version)))
            {
                return GetVersionValue(name);
            }

            // String and every other type fall through to the reference path. A string target has
            // no matching constructor, so reading it through GetValue fails; use GetString
            // instead.
            return GetReferenceValue(ConvertFieldName(name), type);
        }

        /// <summary>
        /// Gets the member count.
        /// </summary>
        /// <value>The member count.</value>
        public int MemberCount
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Sets the type.
        /// </summary>
        /// <param name="type">The type.</param>
        public void SetType(Type type)
        {
            // This has to be called before any Add or Get call, because field remapping and
            // fiber-code handling depend on the attributes loaded here.
            serializingObjectType = type;
            if (type == null)
            {
                fieldAttributes.Clear();
                return;
            }

            object[] attributes = serializingObjectType.GetCustomAttributes(typeof(EepromFieldAttribute), true);
            // The dictionary is replaced, so attributes from an earlier type never apply to this
            // one.
            fieldAttributes = new Dictionary<string, EepromFieldAttribute>(attributes.Length);
            foreach (object attribute in attributes)
            {
                EepromFieldAttribute fieldAttribute = attribute as EepromFieldAttribute;
                if (fieldAttribute != null)
                {
                    // A duplicate OriginalName makes Dictionary.Add throw.
                    fieldAttributes.Add(fieldAttribute.OriginalName, fieldAttribute);
                }
            }
        }
        
        private void AddArrayValue(string arrayName, object value, Type type)
        {
            arrayName = ConvertFieldName(arrayName);
            Type elementType = type.GetElementType();
            // Only arrays of reference types are supported; each element is written as its own
            // nested object element.
            if (elementType.IsValueType)
            {
                throw new NotSupportedException();
            }

            Array array = (Array)value;
            // The count is cast to short, so more than 32767 elements wraps around and the loop
            // writes nothing.
            short elementCount = (short)array.GetLength(0);
            // Count is written before the items, and it shares one parent element with them.
            AddValue(CountItem, elementCount);
            for (short i = 0; i < elementCount; i++)
            {
                // Items are named after the converted array name plus an index, for example
                // "Trace0", "Trace1".
                AddReferenceType(arrayName + i.ToString(CultureInfo.InvariantCulture), array.GetValue(i), elementType);
            }
        }

        private void AddVersionValue(string name, Version version)
        {
            ushort bits = (ushort)(((version.Major & 0xF) << 12) | ((version.Minor & 0xF) << 8) | ((version.Build & 0xF) << 4) | (version.Revision & 0xF));
            AddValueType(ConvertFieldName(name), bits.ToString(CultureInfo.InvariantCulture), VarEnum.VT_I4);

        }
        
        private void AddReferenceType(string name, object value, Type type)
        {
            // The element is filled through a child serializer before it is appended to the
            // current node.
            XmlElement newElement = topLevelDocument.CreateElement(name);
            newElement.SetAttribute(VariantType, ((int)VarEnum.VT_DISPATCH).ToString(CultureInfo.InvariantCulture));

            object[] attributes = type.GetCustomAttributes(typeof(EepromGuidAttribute), true);
            if (attributes.Length > 0)
            {
                EepromGuidAttribute classId = attributes[0] as EepromGuidAttribute;
                if (classId != null)
                {
                    // The class GUID lets a reader identify the stored type; only the first
                    // EepromGuid attribute is used.
                    newElement.SetAttribute(ClassId, classId.Value);
                }
            }

            SerializationInfoXml xmlInfo = new SerializationInfoXml(newElement, context);
            xmlInfo.SetType(type);
            // The value must implement ISerializableInfo or this cast throws InvalidCastException.
            ISerializableInfo sObject = (ISerializableInfo)value;
            sObject.GetObjectData(xmlInfo, context);

            currentObjectNode.AppendChild(newElement);
        }

        private void AddValueType(string name, string value, VarEnum variantType)
        {
            XmlElement newElement = topLevelDocument.CreateElement(name);
            newElement.SetAttribute(VariantType, ((int)variantType).ToString(CultureInfo.InvariantCulture));
            // An empty string writes an element with no text, and GetNodeValue turns that back
            // into an empty string.
            if (!string.IsNullOrEmpty(value))
            {
                XmlNode textNode = topLevelDocument.CreateTextNode(value);
                newElement.AppendChild(textNode);
            }

            currentObjectNode.AppendChild(newElement);
        }

        private object GetArrayValue(string arrayName, Type type)
        {
            arrayName = ConvertFieldName(arrayName);
            // Count is looked up as a sibling in the current node, so only one array can be stored
            // at each object level.
            string countText = GetNodeValue(CountItem);
            int arrayCount = int.Parse(countText, NumberStyles.Integer, CultureInfo.InvariantCulture);
            Type elementType = type.GetElementType();
            if (elementType.IsValueType)
            {
                throw new NotSupportedException();
            }

            Array returnArray = Array.CreateInstance(elementType, arrayCount);
            for (int i = 0; i < arrayCount; i++)
            {
                string elementName = arrayName + i.ToString(CultureInfo.InvariantCulture);
                returnArray.SetValue(GetReferenceValue(elementName, elementType), i);
            }

            return returnArray;
        }

        private object GetReferenceValue(string name, Type type)
        {
            XmlNode node = SelectNode(name);

            if (node == null)
            {
                return null;
            }

            // The target type needs an (ISerializationInfo, StreamingContext) constructor; if it
            // has none, constructor is null and Invoke throws.
            ConstructorInfo constructor = type.GetConstructor(
                BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public,
                null,
                new Type[] { typeof(ISerializationInfo), typeof(StreamingContext) },
                null);
            SerializationInfoXml xmlInfo = new SerializationInfoXml(node, context);
            xmlInfo.SetType(type);
            object retObj = constructor.Invoke(new object[] { xmlInfo, context });
            IDeserializationCallback callbackObj = retObj as IDeserializationCallback;
            if (callbackObj != null)
            {
                // The callback gets this parent serializer as its sender, not the child that read
                // the object.
                callbackObj.OnDeserialization(this);
            }

            return retObj;
        }

        private TimeSpan GetTimeSpanValue(string name)
        {
            return TimeSpan.FromSeconds(double.Parse(GetNodeValue(name), NumberStyles.Float, CultureInfo.InvariantCulture));
        }

        private Version GetVersionValue(string name)
        {
            ushort bits = ushort.Parse(GetNodeValue(name), NumberStyles.Integer, CultureInfo.InvariantCulture);
            // This is the reverse of AddVersionValue: 4660 (0x1234) unpacks to 1.2.3.4.
            return new Version(bits >> 12, (bits >> 8) & 0x0F, (bits >> 4) & 0x0F, bits & 0x0F);
        }

        private void ReplaceArrayName(string originalArrayName)
        {
            if (string.IsNullOrEmpty(originalArrayName))
            {
                throw new ArgumentException("The EEPROM field for thr array name is null or empty, the XML node cannot be created or get.");
            }

            // The array item name comes from the current container element, not from the field
            // name. "TraceList" gives "Trace", and "Traces" gives "Trace".
            string arrayName = currentObjectNode.Name;
            if (arrayName.EndsWith(ArrayListSuffix, StringComparison.InvariantCulture))
            {
                arrayName = arrayName.Remove(arrayName.Length - 4, 4);
            }
            else if (arrayName.EndsWith(ArraySSuffix, StringComparison.InvariantCulture))
            {
                arrayName = arrayName.Remove(arrayName.Length - 1, 1);
            }

            // Add special array name remapping
            EepromFieldAttribute attribute = new EepromFieldAttribute(originalArrayName);
            attribute.AlternativeName = arrayName;
            // Dictionary.Add throws if the same array field is mapped twice on one instance.
            fieldAttributes.Add(originalArrayName, attribute);
        }

        private string ConvertFieldName(string eepromFieldName)
        {
            if (string.IsNullOrEmpty(eepromFieldName))
            {
                throw new ArgumentException("The EEPROM field name is null or empty, the XML node cannot be created or get.");
            }

            EepromFieldAttribute attribute = null;
            if (fieldAttributes.TryGetValue(eepromFieldName, out attribute) && attribute.HasAlternativeName)
            {
                return attribute.AlternativeName;
            }

            // Change first character letter to upper case.
            char[] nameArray = eepromFieldName.ToCharArray();
            // Without an alternative name, only the first letter is made upper case, so
            // "current12P" becomes "Current12P". The conversion uses the current culture.
            nameArray[0] = char.ToUpper(nameArray[0]);
            return new string(nameArray, 0, nameArray.Length);
        }

        private string GetNodeValue(string eepromFieldName)
        {
            string fieldName = ConvertFieldName(eepromFieldName);
            XmlNode node = SelectNode(fieldName);
            if (node == null)
            {
                EepromFieldAttribute attribute = null;
                // Data written before a field was renamed is found under its OldName. The lookup
                // uses the field name as passed in, not the converted name.
                if (fieldAttributes.TryGetValue(eepromFieldName, out attribute) && attribute.HasOldName)
                {
                    node = SelectNode(attribute.OldName);
                }

                if (node == null)
                {
                    throw new SerializationException(
                        string.Format(CultureInfo.InvariantCulture, "The get value for XML node {0} is missing.", serializingObjectType.FullName + "." + fieldName));
                }
            }

            if (node.FirstChild != null)
            {
                // Only the first child's value is read, so mixed or split text content is cut
                // short.
                return node.FirstChild.Value;
            }
            
            return string.Empty;
        }

        private XmlNode SelectNode(string xmlNodeName)
        {
            // The elements of all EEPROM objects are ordered. 
            if (lastSelectedNode != null)
            {
                // Select the next XML node for next possible element.
                lastSelectedNode = lastSelectedNode.NextSibling;

                // Check next XML node exists or it is the XML element to process.
                if (lastSelectedNode != null && lastSelectedNode.Name.Equals(xmlNodeName))
                {
                    return lastSelectedNode;
                }
            }

            // Select the XML node of the top level current object.
            lastSelectedNode = currentObjectNode.SelectSingleNode(xmlNodeName);
            return lastSelectedNode;
        }
    }
}
