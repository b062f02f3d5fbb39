namespace Ralsanex.Protocol.Design.Presentation
{

    /// <summary>
    /// Unique ID for specific page model classes.
    /// </summary>
    /// <example>
    /// {Namespace}.{Class}.{n} 
    /// Namespace DummyA.DummyB 
    /// PageModel Class1Model, dummy page model class instanced twice.
    /// n is the current instance number n = 1 for first instance, n = 2 for second instance
    /// Class1Model.1 and Class1Model.2 are two different instances of the class.
    /// </example>
    public class PageModelID
    {
        /// <summary>
        /// Equality and hashing use only this text, so two instances built from the same type name
        /// and number count as the same ID.
        /// </summary>
        string m_ID;

        /// <summary>
        /// Instantiate a new instance of Page Model ID.
        /// </summary>
        /// <param name="pageModelType">The type of the page model.</param>
        /// <param name="instanceNumber">The instance number.</param>
        public PageModelID(System.Type pageModelType, int instanceNumber)
        {
            // Only the short type name is used, not the namespace, so for example the second
            // instance of Class1Model gives "Class1Model.2" and types with the same name in
            // different namespaces collide.
            string ID = string.Format("{0}.{1}", pageModelType.Name, instanceNumber.ToString());
            m_ID = ID;
        }

        /// <summary>
        /// Get the ID.
        /// </summary>
        public string ID
        {
            get { return m_ID; }
        }

        #region Object Methods

        /// <summary>
        /// Return the hashcode for this model ID.
        /// </summary>
        /// <returns>The hashcode in <see cref="System.Int32"/>.</returns>
        public override int GetHashCode()
        {
            return m_ID.GetHashCode();
        }

        /// <summary>
        /// Check for equality with another object.
        /// </summary>
        /// <param name="obj">The object to check against.</param>
        /// <returns>True if equals, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            bool sameObject = false;
            PageModelID secondID = obj as PageModelID;
            // Anything that is not a PageModelID, null included, is never equal.
            if (null != secondID)
            {
                sameObject = m_ID == secondID.m_ID;
            }
            return sameObject;
        }

        /// <summary>
        /// Return a <see cref="System.String"/> representing the Page Model ID.
        /// </summary>
        /// <returns>A string explaining the Model Page.</returns>
        public override string ToString()
        {
            return m_ID;
        }
        #endregion
    }
}
