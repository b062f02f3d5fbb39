/*
 * Declares an internal, sealed attribute in the same shape as the data contract attribute of
 * System.Runtime.Serialization, usable once on a class, struct or enum and not inherited. It only
 * stores a name, a namespace and a reference flag through plain properties, so unset strings
 * remain null and the flag false.
 */
namespace System.Runtime.Serialization
{
    /// <summary>
    /// Partial WCF DataContractAttribute compatible class.  For details on usage, refere to:
    ///   http://msdn.microsoft.com/en-us/library/ms573454.aspx
    /// </summary>
    [AttributeUsage(AttributeTargets.Class |
                    AttributeTargets.Struct |
                    AttributeTargets.Enum,
                    Inherited = false, 
                    AllowMultiple = false)]
    sealed class DataContractAttribute : Attribute
    {
        #region Fields
        bool isReference;
        string name;
        string nameSpace;
        #endregion
        #region Constructor
        public DataContractAttribute()
        {
        } 
        #endregion
        #region Properties
        public bool IsReference
        {
            get { return isReference; }
            set { isReference = value; }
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
        #endregion
    }
}
