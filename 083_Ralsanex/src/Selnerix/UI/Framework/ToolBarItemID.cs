using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Holds an identifier for an item on a tool bar.
    /// </summary>
    public sealed class ToolBarItemID
    {
        private readonly string m_ID;

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolBarItemID"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Are we even using this?")]
        public ToolBarItemID()
        {
            m_ID = string.Empty;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolBarItemID"/> class.
        /// </summary>
        /// <param name="ID">ID to uniquely identify the tool bar item..</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Are we even using this?")]
        public ToolBarItemID(
            string ID)
        {
            // Null is accepted here; GetHashCode and the string fallback in Equals would then
            // throw.
            m_ID = ID;
        }

        /// <summary>
        /// Creates a string representation of this object.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Are we even using this?")]
        public override string ToString()
        {
            return m_ID;
        }

        /// <summary>
        /// Hashes this object.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Are we even using this?")]
        public override int GetHashCode()
        {
            // Throws NullReferenceException if the ID was built with a null string; the default
            // constructor uses an empty string so it avoids this.
            return m_ID.GetHashCode();
        }

        /// <summary>
        /// Checks to see if this object equals another object.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj is ToolBarItemID)
            {
                // Two IDs are equal when their strings match with ordinal, case-sensitive
                // comparison.
                return m_ID == ((ToolBarItemID)obj).m_ID;
            }

            // A plain string compares equal to an ID holding the same text, but string.Equals does
            // not return true the other way round, so equality is not symmetric.
            return m_ID.Equals(obj);
        }
    }
}
