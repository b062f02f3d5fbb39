/*
 * A list of IElement that is itself an IElement, so lists can nest inside other lists. It tracks
 * which child is checked and which is selected, and it exposes capability flags for derived lists
 * to set. Apart from Delete, its operations are defaults that do nothing or return false until
 * overridden.
 */
using System.Collections.Generic;

namespace Ralsanex.Catalog.Optical.Model.Elements
{
    public class ElementList : List<IElement>, IElement
    {
        #region List specific elements

        public string NavigationTitle { get; protected set; }
        public string BackText { get; protected set; }
        public string Title { get; protected set; }
        public string Description { get; protected set; }
        public bool IsCheckable { get; protected set; }
        public bool IsExpandable { get { return true; } } //default value, no need to set it to false anywhere
        public bool IsDuplicable { get; protected set; }
        public bool IsDeletable { get; protected set; }
        public bool IsExportable { get; protected set; }
        public bool IsSelectable { get; protected set; }
        public bool HasLargeScroll { get; protected set; }
        public bool CanExport { get; protected set; }
        public bool CanImport { get; protected set; }
        public bool CanDuplicate { get; protected set; }
        public bool CanDelete { get; protected set; }
        public IElement Checked { get; set; }
        public IElement Selected { get; set; }

        #endregion List specific elements

        #region Methods

        public virtual void Apply()
        {   
        } 
        
        public virtual void Expand()
        {    	
        }

        /// <summary>
        /// Returns false without changes unless CanDelete is set and selected is that very instance
        /// in the list. Before removing it, it clears Selected and Checked if they point at it;
        /// newSelected is left as passed in.
        /// </summary>
        public virtual bool Delete(IElement selected, ref IElement newSelected)
        {
            if (!CanDelete || !Exists(x => x == selected))
            {
                return false;
            }
            
            if(Selected == selected)
            {
                Selected = null;
            }
            
            if(Checked == selected)
            {
                Checked = null;
            }
            
            Remove(selected);
            return true;
        }
        /// <summary>
        /// Duplicate, Import and Export report failure by default and are meant to be overridden by
        /// derived lists.
        /// </summary>
        public virtual bool Duplicate(IElement selected, out IElement newElement)
        {
            newElement = null;
            return false;
        }

        public virtual bool Import()
        {
            return false;
        }

        public virtual bool Export(IElement element)
        {
            return false;
        }

        public virtual void RefreshDisplay()
        {	
        }

        #endregion Methods
    }
}
