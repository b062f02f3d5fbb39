/*
 * Lists every node of a tree view or node collection, at any depth, as one sequence.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.HostApplication.Helper_Classes {
    public static class SoExtension {
        public static IEnumerable<TreeNode> FlattenTree(this TreeView tv)
        {
            return FlattenTree(tv.Nodes);
        }

        public static IEnumerable<TreeNode> FlattenTree(this TreeNodeCollection coll)
        {
            // Lazily yields the collection's own nodes first, then each node's descendants in
            // turn: roots A(A1, A2) and B(B1) give A, B, A1, A2, B1.
            return coll.Cast<TreeNode>().Concat(coll.Cast<TreeNode>().SelectMany(x => FlattenTree(x.Nodes)));
        }
    }
}
