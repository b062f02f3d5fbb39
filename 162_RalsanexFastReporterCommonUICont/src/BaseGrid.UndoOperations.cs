using System;
using System.Collections.Generic;
using System.Linq;


namespace Ralsanex.FastReporter.Common.UI.Controls
{
    public partial class BaseGrid : IUndoOperations
    {
        /// <summary>
        ///     Gets or sets a value indicating whether this instance [is undo suppported].
        /// </summary>
        /// <value><c>true</c> if this instance [is undo suppported]; otherwise, <c>false</c>.</value>
        public bool IsUndoSupported { get; set; }

        public event EventHandler<UndoRedoOperationEventArgs> UndoRedoOperationEvent;

        /// <summary>
        ///     Performs the undo.
        /// </summary>
        /// <param name="operation">The operation.</param>
        public void PerformUndo(UndoableOperation operation)
        {
            // The handler is copied to a local first, so a listener removed between the check and
            // the call cannot cause a null call. Listeners restore the values, then the recorded
            // cell is selected.
            var undoRedoEvent = UndoRedoOperationEvent;
            undoRedoEvent?.Invoke(this,
                new UndoRedoOperationEventArgs(operation.Details, UndoRedoOperation.Undo));

            // The edited cell is selected again and focused, so the change can be seen.
            grdBase.Select(operation.SelectRange);
            grdBase.Focus();
        }

        /// <summary>
        ///     Performs the redo.
        /// </summary>
        /// <param name="operation">The operation.</param>
        public void PerformRedo(UndoableOperation operation)
        {
            var undoRedoEvent = UndoRedoOperationEvent;
            undoRedoEvent?.Invoke(this,
                new UndoRedoOperationEventArgs(operation.Details, UndoRedoOperation.Redo));
            grdBase.Select(operation.SelectRange);
            grdBase.Focus();
        }

        /// <summary>
        ///     Creates the and add undo operation.
        /// </summary>
        /// <param name="fields">The fields.</param>
        /// <param name="newValue">The new value.</param>
        /// <param name="range"></param>
        private void CreateAndAddUndoOperation(List<ContractLayer.Field> fields, object newValue, C1.Win.C1FlexGrid.CellRange range)
        {
            // Nothing is recorded unless undo is switched on for this grid.
            if (!IsUndoSupported)
            {
                return;
            }

            // Each previous field snapshot is paired with the same new value.
            var fieldDetailsList = (from field in fields select new FieldDetails(field, newValue)).ToList();

            UndoHistory.Instance.AddOperation(new UndoableOperation { Details = fieldDetailsList, UndoControl = this, SelectRange = range });
        }

    }
}
