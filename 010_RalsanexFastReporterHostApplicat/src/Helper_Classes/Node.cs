/*
 * Holds a node's name, its value and a separate internal value.
 */
namespace Ralsanex.FastReporter.HostApplication.Helper_Classes {
    internal class Node {
        public string NodeName { get; set; }
        public string NodeValue { get; set; }
        public string NodeInternalValue { get; set; }
    }
}
