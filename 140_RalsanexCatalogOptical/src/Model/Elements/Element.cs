/*
 * Abstract base for items in the element tree. It provides title texts and capability flags that
 * only derived classes can set, plus Apply and Expand hooks that do nothing unless overridden.
 */
namespace Ralsanex.Catalog.Optical.Model.Elements
{
    public abstract class Element : IElement
    {
        #region Properties

        public string NavigationTitle { get; protected set; }
        public string BackText { get; protected set; }
        public string Title { get; protected set; }
        public string Description { get; protected set; }
        public bool IsCheckable { get; protected set; }
        public bool IsExpandable { get; protected set; }
        public bool IsDuplicable { get; protected set; }
        public bool IsDeletable { get; protected set; }
		public bool IsExportable { get; protected set; }

        #endregion Properties

        #region Methods

        public virtual void Apply()
        {
        }

        public virtual void Expand()
        {
        }

        #endregion Methods
    }
}
