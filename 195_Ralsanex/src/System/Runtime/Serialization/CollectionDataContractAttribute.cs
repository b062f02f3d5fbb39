/*
 * Declares an internal, sealed attribute in the System.Runtime.Serialization namespace that
 * carries collection data contract settings for classes and structs. It may appear once per type
 * and is not inherited by subclasses. Each property is a plain get/set over its backing field with
 * no validation, so unset strings stay null and IsReference stays false.
 */
namespace System.Runtime.Serialization
{
    /// <summary>
    /// Partial WCF DataContractAttribute compatible class.  For details on usage, refere to:
    ///   http://msdn.microsoft.com/en-us/library/ms573454.aspx
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | 
                    AttributeTargets.Struct,
                    Inherited = false,
                    AllowMultiple = false)]
    sealed class CollectionDataContractAttribute : Attribute
    {
        #region Fields
        bool isReference;
        /// <summary>
        /// Item, key and value names are stored independently; nothing here checks that they are
        /// consistent, distinct or non-empty.
        /// </summary>
        string itemName;
        string keyName;
        string name;
        string nameSpace;
        string valueName;
        #endregion
        #region Constructor
        public CollectionDataContractAttribute()
        {
        } 
        #endregion
        #region Properties
        public bool IsReference
        {
	        get { return isReference; }
	        set { isReference = value; }
        }
        public string ItemName
        {
	        get { return itemName; }
	        set { itemName = value; }
        }
        public string KeyName
        {
	        get { return keyName; }
	        set { keyName = value; }
        }
        public string Name
        {
	        get { return name; }
	        set { name = value; }
        }
        public string Namespace
        {
            get { return nameSpace; }
            set { nameSpace = value; }
        }
        public string ValueName
        {
	        get { return valueName; }
	        set { valueName = value; }
        }
        #endregion
    }
}
