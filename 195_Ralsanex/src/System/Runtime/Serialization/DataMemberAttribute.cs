/*
 * Declares an internal, sealed attribute that marks a property or field as a data member, at most
 * once and not inherited; its properties store values without validation.
 */
namespace System.Runtime.Serialization
{
    /// <summary>
    /// Partial WCF DataContractAttribute compatible class.  For details on usage, refere to:
    ///   http://msdn.microsoft.com/en-us/library/ms573454.aspx
    /// </summary>
    [AttributeUsage(AttributeTargets.Property |
                    AttributeTargets.Field,
                    Inherited = false, 
                    AllowMultiple = false)]
    sealed class DataMemberAttribute : Attribute
    {
        #region Fields
        /// <summary>
        /// Starts true, unlike IsRequired and Order, which stay false and zero until set.
        /// </summary>
        bool emitDefaultValue = true;
        bool isRequired;
        string name;
        /// <summary>
        /// Any int is accepted, including negative values.
        /// </summary>
        int order;
        #endregion
        #region Constructor
        public DataMemberAttribute()
        {
        } 
        #endregion
        #region Properties
        public bool EmitDefaultValue
        {
            get { return emitDefaultValue; }
            set { emitDefaultValue = value; }
        }
        public bool IsRequired
        {
            get { return isRequired; }
            set { isRequired = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public int Order
        {
            get { return order; }
            set { order = value; }
        } 
        #endregion
    }
}
