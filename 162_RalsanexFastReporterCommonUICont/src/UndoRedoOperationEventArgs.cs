/*
 * Read-only event data holding a list of FieldDetails and an UndoRedoOperation. The list reference
 * is stored as passed in, so its contents can still change.
 */
namespace Ralsanex.FastReporter.Common.UI.Controls
{
    using System.Collections.Generic;
    using Ralsanex.FastReporter.ContractLayer;

    public sealed class UndoRedoOperationEventArgs
    {
        public UndoRedoOperationEventArgs(List<FieldDetails> fieldDetails, UndoRedoOperation operation)
        {
            this.FieldDetails = fieldDetails;
            this.Operation = operation;
        }

        public List<FieldDetails> FieldDetails { get; }

        public UndoRedoOperation Operation { get; }
    }
}
