/*
 * Declares selection kinds for the element table and four cell-movement directions, with explicit
 * values from zero.
 */
namespace Ralsanex.FastReporter.OfmPlug
{
    namespace Enums
    {
        internal enum ElementTableSelectionType
        {
            Element = 0,
            Section = 1,
            AllElements = 2
        }

        internal enum SelectionType
        {
            Element = 0,
            Section = 1
        }
        internal enum CellSelection
        {
            Right = 0,
            Left = 1,
            Up = 2,
            Down = 3
        }
    }
}
