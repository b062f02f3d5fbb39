/*
 * Comparers used to order tree nodes and strings. The two identifier comparers pin the
 * Miscellaneous resource text and the "[ ]" node to the end of an A-to-Z order, or to the start of
 * a Z-to-A order. All other texts go to FieldComparer. DefaultNodeSort compares node texts with
 * string.Compare.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.HostApplication.Properties;
using System.Collections;

namespace Ralsanex.FastReporter.HostApplication.Helper_Classes {
    /// <summary>
    /// Class to identify the sort sequence of Identifier node in the Identifiers panel or any treenode to be sorted
    /// using IComparer
    /// </summary>
    internal class NodeAtoZSorter : IComparer {
        public int Compare(object x, object y)
        {
            IdentifierTreeNode itnX = x as IdentifierTreeNode;
            IdentifierTreeNode itnY = y as IdentifierTreeNode;
            if (itnX == null && itnY == null) {
                return 0;
            }

            // Miscellaneous sorts after everything, and "[ ]" after everything except
            // Miscellaneous, so an ascending list ends with "[ ]" followed by Miscellaneous.
            if (itnX.Text == Resources.Miscellaneous)
                return 1;

            if (itnY.Text == Resources.Miscellaneous)
                return -1;

            if (itnX.Text == "[ ]") {
                if (itnY.Text == Resources.Miscellaneous)
                    return -1;
                else
                    return 1;
            }

            if (itnY.Text == "[ ]") {
                if (itnX.Text == Resources.Miscellaneous)
                    return 1;
                else
                    return -1;
            }

            string sortX = itnX.Text;
            string sortY = itnY.Text;

            FieldComparer fieldComparer = new FieldComparer();

            // Remaining texts are ordered by FieldComparer.CompareString, with a new comparer
            // created for each comparison.
            return fieldComparer.CompareString(sortX, sortY);
        }
    }

    internal class StringCompare : IComparer {
        /// <summary>
        /// Compares any two objects by their ToString text through FieldComparer; two nulls compare
        /// equal.
        /// </summary>
        public int Compare(object x, object y)
        {
            if (x == null && y == null)
                return 0;

            FieldComparer fieldComparer = new FieldComparer();

            return fieldComparer.CompareString(x.ToString(), y.ToString());
        }
    }
    /// <summary>
    /// Class to identify the sort sequence of Identifier node in the Identifiers panel or any treenode to be sorted
    /// using IComparer
    /// </summary>
    internal class NodeZToASorter : IComparer {
        public int Compare(object x, object y)
        {
            IdentifierTreeNode itnX = x as IdentifierTreeNode;
            IdentifierTreeNode itnY = y as IdentifierTreeNode;
            if (itnX == null && itnY == null) {
                return 0;
            }
            // Mirror of the A-to-Z rules: a descending list starts with Miscellaneous, then "[ ]",
            // and the remaining texts follow.
            if (itnX.Text == Resources.Miscellaneous)
                return -1;

            if (itnY.Text == Resources.Miscellaneous)
                return 1;

            if (itnX.Text == "[ ]") {
                if (itnY.Text == Resources.Miscellaneous)
                    return 1;
                else
                    return -1;
            }

            if (itnY.Text == "[ ]") {
                if (itnX.Text == Resources.Miscellaneous)
                    return -1;
                else
                    return 1;
            }

            string sortX = itnX.Text;
            string sortY = itnY.Text;

            FieldComparer fieldComparer = new FieldComparer();

            // The arguments are swapped so FieldComparer's ascending result becomes descending
            // order.
            return fieldComparer.CompareString(sortY, sortX);
        }
    }

    internal class DefaultNodeSort : IComparer {
        public int Compare(object x, object y)
        {
            IdentifierTreeNode listDefaultSortingInfo = x as IdentifierTreeNode;
            IdentifierTreeNode originalNodeInfo = y as IdentifierTreeNode;

            // A plain culture-sensitive string.Compare on the node text, without the special
            // placement of Miscellaneous or "[ ]".
            return string.Compare(listDefaultSortingInfo.Text, originalNodeInfo.Text);
        }
    }
}
