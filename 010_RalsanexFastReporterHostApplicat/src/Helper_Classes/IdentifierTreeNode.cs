using System.Windows.Forms;
namespace Ralsanex.FastReporter.HostApplication.Helper_Classes {
    internal class IdentifierTreeNode : TreeNode {
        /// <summary>
        /// Position of the node within its parent and among its siblings, used when restoring
        /// order.
        /// </summary>
        public int ParentIndex { get; set; }
        public int ChildIndex { get; set; }
        /// <summary>
        /// Sortorder will be used to identify any node on which sorting is not applied.
        /// This will help to sort the node based on Default Sorting.
        /// </summary>
        public int SortOrder { get; set; }
        /// <summary>
        /// To identify the identifiers are allowed to edit or not. This is used for few spacial plugin requirements.
        /// </summary>
        public bool IsReadOnly { get; set; }
    }
}
