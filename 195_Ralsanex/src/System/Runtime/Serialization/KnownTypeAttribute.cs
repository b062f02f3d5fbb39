namespace System.Runtime.Serialization
{
    /// <summary>
    /// Partial WCF DataContractAttribute compatible class.  For details on usage, refere to:
    ///   http://msdn.microsoft.com/en-us/library/ms573454.aspx
    /// </summary>
    [AttributeUsage(AttributeTargets.Class |
                    AttributeTargets.Struct,
                    Inherited = true, 
                    AllowMultiple = true)]
    sealed class KnownTypeAttribute : Attribute
    {
        #region Fields
        /// <summary>
        /// Only one of methodName and type is set, depending on which constructor was used.
        /// </summary>
        string methodName;
        Type type;
        #endregion
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the KnownTypeAttribute
        /// class with the name of a method on the type that returns known types at run time.
        /// </summary>
        public KnownTypeAttribute(string methodName)
        {
            // The method is looked up by name, so the name is not checked here.
            this.methodName = methodName;
        }
        /// <summary>
        /// Initializes a new instance of the KnownTypeAttribute
        /// class with a type that implements type objects at design time.
        /// </summary>
        public KnownTypeAttribute(Type type)
        {
            // Null is stored as given.
            this.type = type;
        }
        #endregion

        public String MethodName
        {
            get { return methodName; }
        }
        public Type Type
        {
            get { return type; }
        }
    }
}
