/*
 * Groups an IUndoOperations control, the FieldDetails that changed and a C1FlexGrid CellRange into
 * one record with settable properties.
 */
namespace Ralsanex.FastReporter.Common.UI.Controls
{
    using System.Collections.Generic;
    using C1.Win.C1FlexGrid;

    public class UndoableOperation
    {
        public UndoableOperation()
        {
        }

        public IUndoOperations UndoControl { get; set; }

        public List<FieldDetails> Details { get; set; }

        public CellRange SelectRange { get; set; }
    }
}
