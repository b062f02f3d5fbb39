/*
 * Holds one identifier's name and value with its row and column, parent row and position, tree
 * level, node flag and node filter value.
 */
namespace Ralsanex.FastReporter.HostApplication.Helper_Classes {
    /// <summary>
    /// Object to store details of each identifier.
    /// </summary>
    internal class IdentifierDetails {
        public string Name { get; set; }
        public string Value { get; set; }
        public int Row { get; set; }
        public int Col { get; set; }
        public int ParentRow { get; set; }
        public bool IsNode { get; set; }
        public int Level { get; set; }
        public int ParentPosition { get; set; }
        public string NodeFilterValue { get; set; }
    }
}
