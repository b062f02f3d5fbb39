namespace System.Runtime.Serialization
{
    /// <summary>
    /// Partial WCF DataContractAttribute compatible class.  For details on usage, refere to:
    ///   http://msdn.microsoft.com/en-us/library/ms573454.aspx
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, 
                    Inherited = false,
                    AllowMultiple = false)]
    sealed class EnumMemberAttribute : Attribute
    {
        #region Fields
        /// <summary>
        /// Holds the name set for an enum member.
        /// </summary>
        string value;
        #endregion
        #region Constructor
        public EnumMemberAttribute()
        {
        } 
        #endregion
        #region Properties
        /// <summary>
        /// Null when not set.
        /// </summary>
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        } 
        #endregion
    }
}
