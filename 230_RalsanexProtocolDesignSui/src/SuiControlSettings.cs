/*
 * Holds typed settings (bool, double, Int64, Int32 and string) that each write and read one
 * "<path>.Value" node through a DataModelWriter or DataModelReader. It also holds a loosely typed
 * preference value and a comparer for delimiter-separated strings. Every typed element derives
 * from an abstract base that keeps the path, a type tag and a persistency bit mask. Store writes
 * only when the writer's flags contain every bit of that mask, and Restore overwrites the value
 * only when the node exists. The ISerializableDataContainer methods forward to Store and Restore.
 * Each Value setter hands the element to a power-up helper, and that helper parses a bracketed
 * test number from the path, so Path should be set before the Value setter is used.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Ralsanex.Protocol.Services.Persistency;

//Encapsulates all the common settings load/save functions

namespace Ralsanex.Protocol.Design.Sui
{
    /// <summary>
    /// Base Class for Setting Elements
    /// </summary>
    /// <remarks>Base class for typed setting classes</remarks>
    public abstract class SettingElement
    {
        #region Class members

        /// <summary>
        /// metabase path of the setting element
        /// </summary>
        protected string m_Path;

        /// <summary>
        /// setting element type
        /// </summary>
        protected KeySettingType m_SettingElementType;

        /// <summary>
        ///Type of persistency flag
        /// </summary>
        protected uint m_uPersistencyType;
        #endregion

        /// <summary>
        /// Implementations write under m_Path plus ".Value"; the typed ones shown return true
        /// whether or not the mask check let them write.
        /// </summary>
        public abstract bool Store(DataModelWriter pDataModelWriter);
        /// <summary>
        /// Every typed implementation returns 1, whether or not the node was found or held a value.
        /// </summary>
        public abstract UInt16 Restore(DataModelReader pDataModelReader);
        /// <summary>
        /// Each override goes through its type's copy constructor, so the copy keeps the path, type
        /// tag, persistency mask and value.
        /// </summary>
        public abstract SettingElement Clone();

        /// <summary>
        /// The getter returns the boxed typed value, and the setters convert with System.Convert,
        /// so an incompatible object throws instead of being stored.
        /// </summary>
        public abstract Object Value { get; set; }
        
        /// <summary>
        /// Leaves m_Path null; the derived constructors set the type tag, and callers assign Path
        /// afterwards.
        /// </summary>
        protected SettingElement(UInt32 PersistencyFlag)
        {
            m_uPersistencyType = PersistencyFlag;
        }

        /// <summary>
        /// Copies the three shared fields, and the derived copy constructors then copy the value,
        /// so a clone needs no further setup.
        /// </summary>
        protected SettingElement(SettingElement element)
        {
            this.m_Path = element.m_Path;
            this.m_SettingElementType = element.m_SettingElementType;
            this.m_uPersistencyType = element.m_uPersistencyType;
        }

        //Properties
        public string Path
        {
            // The path is write-only from outside and is used verbatim as the prefix of the
            // ".Value" node.
            set { m_Path = value; }
        }

        public KeySettingType SettingElementType
        {
            get { return m_SettingElementType; }
        }

        /// <summary>
        /// Method to get the test number from the Test path
        /// </summary>
        /// <returns>Test number</returns>
        protected int getTestNumber()
        {
            int nStart, nEnd;
            int nTestNumber = -1;
            // Both searches start at index 0, so only the first '[' and the first ']' count; for a
            // path such as "A[12].B[3]" the result is 12.
            nStart = m_Path.IndexOf('[', 0);
            nEnd = m_Path.IndexOf(']', 0);
            // Unless both brackets are present the method returns -1.
            if (nStart != -1 && nEnd != -1)
            {
                System.Text.StringBuilder sbNumber = new System.Text.StringBuilder();

                // If ']' comes before '[', the loop copies nothing.
                for (int char_num = nStart + 1; char_num < nEnd; char_num++)
                    sbNumber.Append(m_Path[char_num]);
                // Convert.ToInt32 throws FormatException when the bracketed text is empty or not
                // an integer, for example "[x]".
                nTestNumber = Convert.ToInt32(sbNumber.ToString());
            }
            return (nTestNumber);
        }

        protected void updateSUIPowerUpPersistencyMgr(ISerializableDataContainer updatedObject)
        {
            // Reads the manager from the shared singleton; a null manager is checked below before
            // any update.
            SuiPowerUpPersistencyMgr thePUMgr = SuiBase.Instance.SuiPowerUpPersistMgr;
            int nTestNumber = getTestNumber();
            // A path without brackets yields -1, which the uint cast turns into 4294967295 before
            // the top-folder lookup.
            TopFolder tf = SuiBase.Instance.GetTopFolder((uint)nTestNumber);
            if (tf != null)
            {
                bool bUpdateNow = false;
                // We DO have one, lets update it.
                if (thePUMgr != null)
                {
                    // The data-model update runs only when a top folder was found, a manager
                    // exists and bUpdateNow is true.
                    if (bUpdateNow)
                    {
                        thePUMgr.UpdateDataModel(updatedObject, bUpdateNow);
                    }
                }
            }
        }

    }

    /// <summary>
    /// Bool Setting Element
    /// </summary>
    /// <remarks>Typedef for BOOL Setting Elements</remarks>
    public class SettingElementBool : SettingElement, ISerializableDataContainer
    {
        #region Class members

        /// <summary>
        /// setting element value
        /// </summary>
        private bool m_Value;

        #endregion

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SettingElementBool(UInt32 PersistencyFlag)
            : base(PersistencyFlag)
        {
            // A bool element defaults to true; the numeric types default to zero and the string
            // type defaults to empty.
            m_Value = true;
            m_SettingElementType = KeySettingType.BOOL; 
        }

        public SettingElementBool(UInt32 PersistencyFlag, double theValue)
            : base(PersistencyFlag)
        {
            // Convert.ToBoolean of a double is false only for 0.0; for example, 2.5 becomes true.
            m_Value = Convert.ToBoolean(theValue);
            m_SettingElementType = KeySettingType.BOOL;
        }

        //Copy Constructor
        public SettingElementBool(SettingElementBool element)
            : base(element)
        {
            m_Value = element.m_Value;
        }

        public override SettingElement Clone()
        {
            return new SettingElementBool(this);
        }

        #region Properties

        public override Object Value
        {
            get { return m_Value; }
            set 
            { 
                // Convert.ToBoolean accepts bools, numbers and the strings "True" or "False" in
                // any case; any other string throws FormatException.
                m_Value = Convert.ToBoolean(value);
                // Every assignment, even one that repeats the current value, is passed on to the
                // power-up helper, which parses the test number from the path.
                updateSUIPowerUpPersistencyMgr(this);
            }
        }
        #endregion

        public override UInt16 Restore(DataModelReader pDataModelReader)
        {
            // The node address matches the one Store builds, so a value written by Store is read
            // back from the same node.
            string strSubPath = m_Path + ".Value";

            if (pDataModelReader.FindNodeFromRoot(strSubPath))
            {
                string strValue = pDataModelReader.GetNodeValue();
                // An empty node value leaves the current value unchanged, and so does a missing
                // node.
                if (strValue != String.Empty)
                {
                    // bool.ToString in Store writes "True" or "False", which Convert.ToBoolean
                    // reads back.
                    m_Value = Convert.ToBoolean(strValue);
                }
            }
            return 1;
        }

        public override bool Store(DataModelWriter pDataModelWriter)
        {
            // Writes only when every bit of the element's mask is set in the writer's flags: mask
            // 0x2 with flags 0x3 gives 0x2 and is written, while flags 0x1 give 0 and the write is
            // skipped; a mask of 0 always matches.
            if (((uint)pDataModelWriter.PersistencyTypeFlags & m_uPersistencyType) == m_uPersistencyType)
            {
                string strValue = String.Empty;
                strValue = m_Value.ToString();

                string strSubPath = m_Path + ".Value";

                pDataModelWriter.AddBranch(strSubPath, strValue);
            }
            // Returns true even when the mask check skipped the write.
            return true;
        }

        #region ISerializableDataContainer Members

        /// <summary>
        /// The interface methods forward to Store and Restore, so the mask check also applies when
        /// the element is serialized through the interface.
        /// </summary>
        public bool Serialize(DataModelWriter dataModel)
        {
            return Store(dataModel);
        }

        public UInt16 Deserialize(DataModelReader dataModel)
        {
            return Restore(dataModel);
        }

        #endregion
    }

    /// <summary>
    /// Double Setting Element
    /// </summary>
    /// <remarks>Typedef for Double Setting Elements</remarks>
    public class SettingElementDouble : SettingElement, ISerializableDataContainer
    {
        #region Class members

        /// <summary>
        /// setting element value
        /// </summary>
        private double m_Value;

        #endregion

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SettingElementDouble(UInt32 PersistencyFlag)
            : base(PersistencyFlag)
        {
            // The numeric default is 0.0 when no initial value is passed.
            m_Value = 0.0;
            m_SettingElementType = KeySettingType.DOUBLE; 
        }

        public SettingElementDouble(UInt32 PersistencyFlag, double theValue)
            : base(PersistencyFlag)
        {
            m_Value = theValue;
            m_SettingElementType = KeySettingType.DOUBLE; 
        }

        //Copy Constructor
        public SettingElementDouble(SettingElementDouble element)
            : base(element)
        {
            m_Value = element.m_Value;
        }

        public override SettingElement Clone()
        {
            return new SettingElementDouble(this);
        }

        public override UInt16 Restore(DataModelReader pDataModelReader)
        {
            string strSubPath = m_Path + ".Value";

            if (pDataModelReader.FindNodeFromRoot(strSubPath))
            {
                string strValue = pDataModelReader.GetNodeValue();
                if (strValue != String.Empty)
                {
                    m_Value = Convert.ToDouble(strValue);
                }
            }
            return 1;
        }

        public override bool Store(DataModelWriter pDataModelWriter)
        {
            if (((uint)pDataModelWriter.PersistencyTypeFlags & m_uPersistencyType) == m_uPersistencyType)
            {
                string strValue = String.Empty;
                strValue = m_Value.ToString();

                string strSubPath = m_Path + ".Value";

                pDataModelWriter.AddBranch(strSubPath, strValue);
            }
            return true;
        }

        public override Object Value
        {
            get { return m_Value; }
            set 
            {
                m_Value = Convert.ToDouble(value);
                updateSUIPowerUpPersistencyMgr(this);
            }
        }

        #region ISerializableDataContainer Members

        public bool Serialize(DataModelWriter dataModel)
        {
            return Store(dataModel);
        }

        public UInt16 Deserialize(DataModelReader dataModel)
        {
            return Restore(dataModel);
        }

        #endregion
    }

    /// <summary>
    /// Int64 Setting Element
    /// </summary>
    /// <remarks>Typedef for Int64 Setting Elements</remarks>
    public class SettingElementInt64 : SettingElement, ISerializableDataContainer
    {
        #region Class members

        /// <summary>
        /// setting element value
        /// </summary>
        private Int64 m_Value;

        #endregion

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SettingElementInt64(UInt32 PersistencyFlag)
            : base(PersistencyFlag)
        {
            m_Value = 0;
            m_SettingElementType = KeySettingType.INT64; 
        }

        public SettingElementInt64(UInt32 PersistencyFlag, Int64 theValue)
            : base(PersistencyFlag)
        {
            m_Value = theValue;
            m_SettingElementType = KeySettingType.INT64; 
        }

        //Copy Constructor
        public SettingElementInt64(SettingElementInt64 element)
            : base(element)
        {
            m_Value = element.m_Value;
        }

        public override SettingElement Clone()
        {
            return new SettingElementInt64(this);
        }

        public override UInt16 Restore(DataModelReader pDataModelReader)
        {
            string strSubPath = m_Path + ".Value";

            if (pDataModelReader.FindNodeFromRoot(strSubPath))
            {
                string strValue = pDataModelReader.GetNodeValue();
                if (strValue != String.Empty)
                {
                    // Text with a fraction throws FormatException, and text outside the Int64
                    // range throws OverflowException.
                    m_Value = Convert.ToInt64(strValue);
                }
            }
            return 1;
        }

        public override bool Store(DataModelWriter pDataModelWriter)
        {
            if (((uint)pDataModelWriter.PersistencyTypeFlags & m_uPersistencyType) == m_uPersistencyType)
            {
                string strValue = String.Empty;
                strValue = m_Value.ToString();

                string strSubPath = m_Path + ".Value";

                pDataModelWriter.AddBranch(strSubPath, strValue);
            }
            return true;
        }

        #region Properties

        public override Object Value
        {
            get { return m_Value; }
            set 
            {
                // Convert.ToInt64 of a double rounds to the nearest integer with ties to even, so
                // 2.5 becomes 2 and 3.5 becomes 4.
                m_Value = Convert.ToInt64(value);
                updateSUIPowerUpPersistencyMgr(this);
            }
        }
        #endregion

        #region ISerializableDataContainer Members

        public bool Serialize(DataModelWriter dataModel)
        {
            return Store(dataModel);
        }

        public UInt16 Deserialize(DataModelReader dataModel)
        {
            return Restore(dataModel);
        }

        #endregion
    }

    /// <summary>
    /// Long Setting Element
    /// </summary>
    /// <remarks>Typedef for Long Setting Elements</remarks>
    public class SettingElementLong : SettingElement, ISerializableDataContainer
    {
        #region Class members

        /// <summary>
        /// setting element value
        /// </summary>
        private Int32 m_Value;

        #endregion

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SettingElementLong(UInt32 PersistencyFlag)
            : base(PersistencyFlag)
        {
            // The value is held as Int32 while tagged KeySettingType.LONG.
            m_Value = 0;
            m_SettingElementType = KeySettingType.LONG; 
        }

        public SettingElementLong(UInt32 PersistencyFlag, Int32 theValue)
            : base(PersistencyFlag)
        {
            m_Value = theValue;
            m_SettingElementType = KeySettingType.LONG; 
        }

        //Copy Constructor
        public SettingElementLong(SettingElementLong element)
            : base(element)
        {
            m_Value = element.m_Value;
        }

        public override SettingElement Clone()
        {
            return new SettingElementLong(this);
        }


        public override UInt16 Restore(DataModelReader pDataModelReader)
        {
            string strSubPath = m_Path + ".Value";

            if (pDataModelReader.FindNodeFromRoot(strSubPath))
            {
                string strValue = pDataModelReader.GetNodeValue();
                if (strValue != String.Empty)
                {
                    // Text outside the Int32 range throws OverflowException, and text with a
                    // fraction throws FormatException.
                    m_Value = Convert.ToInt32(strValue);
                }
            }
            return 1;
        }

        public override bool Store(DataModelWriter pDataModelWriter)
        {
            if (((uint)pDataModelWriter.PersistencyTypeFlags & m_uPersistencyType) == m_uPersistencyType)
            {
                string strValue = String.Empty;
                strValue = m_Value.ToString();

                string strSubPath = m_Path + ".Value";

                pDataModelWriter.AddBranch(strSubPath, strValue);
            }
            return true;
        }


        #region Properties

        public override Object Value
        {
            get { return m_Value; }
            set { 
                // Doubles round with ties to even, as in the Int64 setter, and an Int64 outside
                // the Int32 range throws OverflowException.
                m_Value = Convert.ToInt32(value);
                updateSUIPowerUpPersistencyMgr(this);
            }
        }
        #endregion

        #region ISerializableDataContainer Members

        public bool Serialize(DataModelWriter dataModel)
        {
            return Store(dataModel);
        }

        public UInt16 Deserialize(DataModelReader dataModel)
        {
            return Restore(dataModel);
        }

        #endregion
    }

    /// <summary>
    /// String Setting Element
    /// </summary>
    /// <remarks>Typedef for String Setting Elements</remarks>
    public class SettingElementString : SettingElement, ISerializableDataContainer
    {
        #region Class members

        /// <summary>
        /// setting element value
        /// </summary>
        private string m_Value;

        #endregion

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SettingElementString(UInt32 PersistencyFlag)
            : base(PersistencyFlag)
        {
            // Starts empty rather than null, so Store has a string to write even if no value was
            // given.
            m_Value = String.Empty;
            m_SettingElementType = KeySettingType.STRING; 
        }

        public SettingElementString(UInt32 PersistencyFlag, string theValue)
            : base(PersistencyFlag)
        {
            m_Value = theValue;
            m_SettingElementType = KeySettingType.STRING; 
        }

        //Copy Constructor
        public SettingElementString(SettingElementString element)
            : base(element)
        {
            m_Value = element.m_Value;
        }

        public override SettingElement Clone()
        {
            return new SettingElementString(this);
        }

        public override UInt16 Restore(DataModelReader pDataModelReader)
        {
            string strSubPath = m_Path + ".Value";

            if (pDataModelReader.FindNodeFromRoot(strSubPath))
            {
                // Unlike the other types, an empty node value is taken as is and replaces the
                // current string.
                m_Value = pDataModelReader.GetNodeValue();
             }
            return 1;
        }

        public override bool Store(DataModelWriter pDataModelWriter)
        {
            if (((uint)pDataModelWriter.PersistencyTypeFlags & m_uPersistencyType) == m_uPersistencyType)
            {
                string strSubPath = m_Path + ".Value";

                // The string is written as held, with no conversion step.
                pDataModelWriter.AddBranch(strSubPath, m_Value);
            }
            return true;
        }

        #region Properties

        public override Object Value
        {
            get { return m_Value; }
            set 
            { 
                // Convert.ToString turns a null object into an empty string and any other object
                // into its string form.
                m_Value = Convert.ToString(value);
                updateSUIPowerUpPersistencyMgr(this);
            }
        }
        #endregion

        #region ISerializableDataContainer Members

        public bool Serialize(DataModelWriter dataModel)
        {
            return Store(dataModel);
        }

        public UInt16 Deserialize(DataModelReader dataModel)
        {
            return Restore(dataModel);
        }

        #endregion
    }

    /// <summary>
    /// Keeps an arbitrary object under a path and writes or reads it as "&lt;path&gt;.Value", with
    /// no persistency mask and no power-up update.
    /// </summary>
    public class SettingSUIPreferences : ISerializableDataContainer
    {
        private string m_xmlPath = "";
        private object m_value;

        public SettingSUIPreferences ( string xmlPath, object Value )
        {
            this.m_xmlPath = xmlPath;
            this.m_value = Value;
        }

        public Object Value
        {
            get { return m_value; }
            set { this.m_value = value; }
        }

        public bool Serialize(DataModelWriter dataModel)
        {
            string strSubPath = m_xmlPath + ".Value";
            // Writes on every call, and m_value.ToString() throws NullReferenceException if Value
            // is null.
            dataModel.AddBranch(strSubPath, m_value.ToString());
            return true;
        }

        public UInt16 Deserialize(DataModelReader dataModel)
        {
            if( dataModel.FindNodeFromRoot( m_xmlPath + ".Value" ) )
            {
                string strValue = dataModel.GetNodeValue();
                // A restored value is always the stored string, so after Deserialize, Value is a
                // string even if it held a number or bool before; an empty node leaves it
                // unchanged.
                if (strValue != String.Empty)
                    m_value = strValue;
            }
            // Returns 1 whether or not the node was found.
            return 1;
        }
    }

    #region Result Or Index string comparer
    /// <summary>
    /// Orders strings part by part, splitting them at any of the given delimiter characters and
    /// comparing numeric parts by value instead of by text.
    /// </summary>
    public class SmartStringComparer : System.Collections.IComparer
    {
        private char[] m_delimiterChars = null;
        
        public SmartStringComparer(string delimiters)
        {
            m_delimiterChars = delimiters.ToCharArray();
        }

        public int Compare(object x, object y)
        {
            string sx = x as string;
            string sy = y as string;

            // The as cast yields null for non-strings, so a null or any non-string argument throws
            // ArgumentException.
            if ((sx == null) || (sy == null))
            {
                throw new ArgumentException("Objects passed to this comparer were not strings");
            }

            // Identical strings return 0 before any splitting.
            if (sx.Equals(sy))
            {
                return 0;
            }
            else
            {
                // With the delimiter ".", "1.10" splits into {"1","10"} and "1.9" splits into
                // {"1","9"}.
                string[] partsX = sx.Split(m_delimiterChars);
                string[] partsY = sy.Split(m_delimiterChars);

                int length;

                if (partsX.Length > partsY.Length)
                {
                    length = partsY.Length;
                }
                else
                {
                    length = partsX.Length;
                }

                // The shared leading parts are compared first; when every shared part is equal
                // the string with fewer parts sorts first, e.g. "1.2" before "1.2.3".
                for (int i = 0; i < length; i++)
                {
                    if (!partsX[i].Equals(partsY[i]))
                    {
                        double dX = 0.0;
                        double dY = 0.0;

                        // Both parts are parsed with NumberStyles.Number in the current culture;
                        // in the example, 10 against 9 returns 1, so "1.9" sorts before "1.10",
                        // unlike in a plain string comparison.
                        if (double.TryParse(partsX[i], System.Globalization.NumberStyles.Number, null, out dX) && double.TryParse(partsY[i], System.Globalization.NumberStyles.Number, null, out dY))
                        {
                            // Parts that differ as text but are equal as numbers, such as "01" and
                            // "1", fall through to the next part, so "01.2" and "1.2" compare as
                            // 0.
                            if (dX > dY)
                            {
                                return 1;
                            }
                            else if (dX < dY)
                            {
                                return -1;
                            }
                        }
                        else if (partsX[i].CompareTo(partsY[i]) > 0)
                        {
                            // When either part is not numeric, string.CompareTo decides with a
                            // culture-sensitive order, so "b" against "a" returns 1.
                            return 1;
                        }
                        else if (partsX[i].CompareTo(partsY[i]) < 0)
                        {
                            return -1;
                        }
                    }
                }

                if (partsX.Length != partsY.Length)
                {
                    // For example, "1.2.3" against "1.2" returns 1.
                    return partsX.Length.CompareTo(partsY.Length);
                }
            }

            // Reached when the strings differ only in parts that are numerically equal and both
            // have the same number of parts.
            return 0;
        }
    }
    #endregion
}
