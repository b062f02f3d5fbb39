using Ralsanex.Kernos.UI.Framework.Controls;

// ReSharper disable PublicMembersMustHaveComments
// ReSharper disable ClassNeverInstantiated.Global
namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Equality is by Text alone, so two items with the same caption compare equal even with
    /// different parents.
    /// </summary>
    public class ComboButtonItem : ITypedCollectionBaseItem<ComboButton>
    {
        private ComboButton m_parent;
        private string m_text;

        public ComboButtonItem()
        {
        }

        public ComboButtonItem(string text)
        {
            m_text = text;
        }

        public ComboButton Parent
        {
            get { return m_parent; }
            set { m_parent = value; }
        }
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }
        
        /// <summary>
        /// A null Text equals another item's null Text, since string equality treats two nulls as
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            ComboButtonItem other = obj as ComboButtonItem;
            return other != null && other.Text == m_text;
        }

        /// <summary>
        /// Hash codes are text-based to match Equals, so equal items hash alike in dictionaries
        /// or hash sets.
        /// </summary>
        [CoverageExcludeAttribute]
        public override int GetHashCode()
        {
            return m_text == null ? 0 : m_text.GetHashCode();
        }
    }
}
