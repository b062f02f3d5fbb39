/*
 * Declares an enum of four states: Added, Modified, Deleted and None.
 */
namespace Ralsanex.FastReporter.OLMPlug.Classes.UI
{
    internal enum CustomElementState
    {
        Added,
        Modified,
        Deleted,
        None
    }
}
