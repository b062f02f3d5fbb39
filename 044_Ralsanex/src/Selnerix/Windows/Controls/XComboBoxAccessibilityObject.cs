/*
 * Accessibility object for XComboBox that reports the control's Name as its accessible name. It
 * appends the selected item and every list entry, then a hook for subclasses.
 */
using System.Windows.Forms;
using System.Xml;

namespace Ralsanex.Selnerix.Windows.Controls
{
    internal class XComboBoxAccessibilityObject : XControlAccessibilityObject
    {
        private readonly XComboBox m_xcombobox;

        public XComboBoxAccessibilityObject(XComboBox xcombobox) : base(xcombobox)
        {
            m_xcombobox = xcombobox;
        }

        /// <summary>
        /// This returns the control's Name property instead of the base accessible name.
        /// </summary>
        protected override string OnGetName()
        {
            return m_xcombobox.Name;
        }

        protected sealed override void BuildContinuedDescription(XmlTextWriter writer)
        {
            // SelectedItem
            writer.WriteStartElement("SelectedItem");
            // With no selection it writes an empty string, so the SelectedItem element is still
            // present.
            string selectedItemText = m_xcombobox.SelectedItem == null ? string.Empty: m_xcombobox.SelectedItem.ToString();
            writer.WriteString(selectedItemText);
            writer.WriteEndElement();

            // Items
            writer.WriteStartElement("Items");
            ComboBox.ObjectCollection items = m_xcombobox.Items;
            // Each entry becomes an Item child via ToString, in list order; an empty list leaves
            // Items with no children.
            foreach (object item in items)
            {
                writer.WriteStartElement("Item");
                writer.WriteString(item.ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();   // End Items Element

            // The hook runs last, so subclass elements follow Items inside the root.
            OnXComboboxGetBuildContinuedDescription(writer);
        }

        protected virtual void OnXComboboxGetBuildContinuedDescription(XmlTextWriter writer)
        {
            
        }
    }
}
