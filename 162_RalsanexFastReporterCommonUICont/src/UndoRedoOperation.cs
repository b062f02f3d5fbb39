#region Using Directives

using System;

#endregion

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// Enum UndoRedoOperation
    /// </summary>
    public enum UndoRedoOperation
    {
        /// <summary>
        /// The undo
        /// </summary>
        Undo,
        /// <summary>
        /// The redo
        /// </summary>
        Redo
    }
}
