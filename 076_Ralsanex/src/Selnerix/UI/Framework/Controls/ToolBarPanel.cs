/*
 * Provides design-time editing for a tool bar panel through two pieces: a collection editor for
 * the panel's ToolBarItem entries, and a smart-tag action list for an item's grid position. The
 * editor suspends the panel's layout while edited items are written back, so the panel lays out
 * once after the whole set is applied. The action list reads and writes item properties through
 * the designer host and property descriptors. Writes are wrapped in a designer transaction, so the
 * designer records each change as a single named step.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Ralsanex.Selnerix.UI.Framework.Controls
{
    /// <summary>
    /// Collection editor that creates only ToolBarItem entries and prepares them before they are
    /// stored in the panel's collection.
    /// </summary>
    internal class ToolBarPanelCollectionUITypeEditor : CollectionEditor
    {
        #region Constructor

        public ToolBarPanelCollectionUITypeEditor()
            : base(typeof(ToolBarButtonsCollection))
        {
        }

        #endregion

        /// <summary>
        /// Called when the editor dialog commits; edited items are adjusted first, then handed to
        /// the base editor to be written back.
        /// </summary>
        protected override object SetItems(object editValue, object[] value)
        {
            // The edited object is only treated as a panel if it really is one; otherwise layout
            // is left running and items are still applied.
            ToolBarPanel tbp = Context.Instance as ToolBarPanel;
            if (tbp != null)
            {
                tbp.SuspendLayout();
            }

            foreach (Object o in value)
            {
                ToolBarItem tbi = o as ToolBarItem;
                if (tbi != null)
                {
                    // The property is looked up by name, so items without a writable, browsable
                    // bool UseVisualStyleBackColor are skipped rather than failing.
                    PropertyDescriptor pd = TypeDescriptor.GetProperties(tbi)["UseVisualStyleBackColor"];
                    if (pd != null && pd.PropertyType == typeof(bool) && !pd.IsReadOnly && pd.IsBrowsable)
                    {
                        pd.SetValue(tbi, true);
                    }
                }
            }
            
            // Layout is resumed only after the base call has stored every item, so the panel does
            // not re-layout per item.
            object retObject = base.SetItems(editValue, value);

            if (tbp != null)
            {
                tbp.ResumeLayout();
            }
            return retObject;
        }

        /// <summary>
        /// Return the item type to create
        /// </summary>
        /// <returns></returns>
        protected override Type CreateCollectionItemType()
        {
            return typeof(ToolBarItem);
        }

        protected override Type[] CreateNewItemTypes()
        {
            return new Type[] { typeof(ToolBarItem) };
        }

        /// <summary>
        /// A new item's Text starts as its Name; an item created with Name "toolBarItem1" would
        /// show the text "toolBarItem1".
        /// </summary>
        protected override object CreateInstance(Type itemType)
        {
            string nameValue = null;

            object instance = base.CreateInstance(itemType);
            PropertyDescriptor nameProperty = TypeDescriptor.GetProperties(instance)["Name"];
            if (nameProperty != null && nameProperty.PropertyType == typeof(string))
                nameValue = (string)nameProperty.GetValue(instance);
            // Text is left untouched when no string Name property exists or its value is null.
            if (nameValue != null)
            {
                PropertyDescriptor textProperty = TypeDescriptor.GetProperties(instance)["Text"];
                if (textProperty != null)
                    textProperty.SetValue(instance, nameValue);
            }
            return instance;
        }
    }

    /// <summary>
    /// Smart-tag list that exposes an item's Row and Column for editing directly on the design
    /// surface.
    /// </summary>
    internal class ToolBarItemActionList : DesignerActionList
    {

        #region members

        private ToolBarItem m_toolBarItem = null;
        private ToolBarItemDesigner m_designer = null;

        #endregion

        #region constructor

        internal ToolBarItemActionList(IComponent component, ToolBarItemDesigner designer)
            : base(component)
        {
            m_toolBarItem = component as ToolBarItem;
            m_designer = designer;
        }

        #endregion

        #region PropertyGrid

        public int Column
        {
            get { return GetPropertyValue("Column"); }
            set { SetPropertyValue(value, "Column"); }
        }

        public int Row
        {
            get { return GetPropertyValue("Row"); }
            set { SetPropertyValue(value, "Row"); }
        }

        /// <summary>
        /// Get attribute values from Component. 
        /// </summary>
        /// <param name="propertyName">PropertyName</param>
        /// <returns>Attribute value</returns>
        private int GetPropertyValue(string propertyName)
        {
            // The component is read from the designer, not from the field set in the constructor.
            ToolBarItem m_component = (ToolBarItem)m_designer.Component;
            IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
            // When there is no designer host, the property is missing, or its value is not an int,
            // the result falls back to 0.
            if (host != null)
            {
                PropertyDescriptor pd = TypeDescriptor.GetProperties(m_component)[propertyName];
                if (pd != null)
                {
                    object propertyValue = pd.GetValue(m_component);
                    if (propertyValue is int)
                        return (int)propertyValue;
                }
            }
            return 0;
        }

        /// <summary>
        /// Set attribute values in Component.
        /// </summary>
        /// <param name="value">Value to set.</param>
        /// <param name="propertyName">Property to set</param>
        private void SetPropertyValue(int value, string propertyName)
        {
            ToolBarItem m_component = (ToolBarItem)m_designer.Component;

            IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
            if (host != null)
            {
                DesignerTransaction transaction = null;

                try
                {
                    try
                    {
                        // The transaction description includes the component's site name, so the
                        // undo entry names the item being changed.
                        transaction = host.CreateTransaction("Update toolbar item layout " + Component.Site.Name);
                    }
                    catch (CheckoutException cexc)
                    {
                        // A cancelled checkout quietly abandons the change; any other checkout
                        // failure propagates to the caller.
                        if (cexc != CheckoutException.Canceled)
                            throw cexc;
                        return;
                    }

                    PropertyDescriptor pd = TypeDescriptor.GetProperties(m_component)[propertyName];
                    if (pd != null)
                        pd.SetValue(m_component, value);
                }
                finally
                {
                    // The commit runs in finally, so an opened transaction is closed even if
                    // setting the value throws.
                    if (transaction != null)
                        transaction.Commit();
                }
            }
        }
        #endregion

        #region methods

        /// <summary>
        /// Entries appear in the order added, all grouped under the single Layout header.
        /// </summary>
        public override DesignerActionItemCollection GetSortedActionItems()
        {
            DesignerActionItemCollection items = new DesignerActionItemCollection();
            items.Add(new DesignerActionHeaderItem("Layout"));
            items.Add(new DesignerActionPropertyItem("Column", "Column", "Layout", "Indicates the column in which the top-left corener of the tool bar item sits in the tool bar panel grid."));
            items.Add(new DesignerActionPropertyItem("Row", "Row", "Layout", "Indicates the row in which the top-left corener of the tool bar item sits in the tool bar panel grid."));
            items.Add(new DesignerActionPropertyItem("NumberOfColumns", "Number of columns", "Layout", "The number of columns a tool bar item will take in a toolbar panel grid."));
            items.Add(new DesignerActionPropertyItem("NumberOfRows", "Number of rows", "Layout", "The number of rows a tool bar item will take in a toolbar panel grid."));
            return items;
        }

        #endregion
    }
}
