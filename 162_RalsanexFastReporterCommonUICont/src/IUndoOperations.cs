#region Using Directives

using System;

#endregion


namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// IsUndoSupported is settable, so callers can switch support off. PerformUndo and PerformRedo
    /// receive the operation to act on.
    /// </summary>
    public interface IUndoOperations
    {
        /// <summary>
        /// Gets or sets the is undo supported.
        /// </summary>
        /// <value>The is undo supported.</value>
        bool IsUndoSupported { get; set; }
        /// <summary>
        /// Performs the undo.
        /// </summary>
        void PerformUndo(UndoableOperation operation);
        /// <summary>
        /// Performs the redo.
        /// </summary>
        void PerformRedo(UndoableOperation operation);

        /// <summary>
        /// Occurs when [undo redo operation event].
        /// </summary>
        event EventHandler<UndoRedoOperationEventArgs> UndoRedoOperationEvent;
    }
}
