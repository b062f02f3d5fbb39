/*
 * Keeps a capped list of undoable operations and a redo list, shared through the single Instance.
 * A new operation goes to the front of the undo list, drops the oldest once the cap is reached,
 * and clears the redo list. Undo and redo move the front operation from one list to the other,
 * then ask that operation's UndoControl to apply it. Every change to either list raises
 * CanUndoRedoChanged so listeners can refresh their undo and redo state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Contracts.Interfaces;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    public sealed class UndoHistory : IUndoHistory
    {
        /// <summary>
        /// Instance sets this to 10, and the constructor is private, so no other cap is possible
        /// from outside.
        /// </summary>
        private readonly int capacity;
        public event EventHandler CanUndoRedoChanged;
        private readonly LinkedList<UndoableOperation> undoOperations = new LinkedList<UndoableOperation>();
        private readonly LinkedList<UndoableOperation> redoOperations = new LinkedList<UndoableOperation>();

        public static UndoHistory Instance { get; } = new UndoHistory(10);

        private UndoHistory(int capacity)
        {
            this.capacity = capacity;
        }

        public bool CanUndo => undoOperations.Count > 0;

        public bool CanRedo => redoOperations.Count > 0;

        public void AddOperation(UndoableOperation operation)
        {
            // With capacity 10, adding an 11th operation first removes the oldest one at the tail,
            // so the count stays at 10.
            if (undoOperations.Count == capacity)
                undoOperations.RemoveLast();

            undoOperations.AddFirst(operation);
            // A new operation makes any redo entries stale.
            redoOperations.Clear();

            CanUndoRedoChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Clear()
        {
            undoOperations.Clear();
            redoOperations.Clear();

            CanUndoRedoChanged?.Invoke(this, EventArgs.Empty);
        }

        public void RemoveOperationsForMeasurement(IMeasurement measurement)
        {
            // This key must match each detail's MeasurementId exactly, as in "file.ext<7>".
            var measurementId = $"{measurement.TestFile.FileName}<{measurement.MeasurementWindowInfo.MeasurementId.Value}>";
            var emptyOperations = new List<UndoableOperation>();

            foreach (var operation in undoOperations)
            {
                // ToList takes a snapshot, so removing entries from Details does not change the
                // sequence being read.
                var details = operation.Details.Where(op => op.MeasurementId.Equals(measurementId)).ToList();

                foreach (var detail in details)
                {
                    operation.Details.Remove(detail);
                }

                if (operation.Details.Count == 0)
                {
                    emptyOperations.Add(operation);
                }
            }

            // Removal waits until the loop ends because a LinkedList cannot change while foreach
            // is running over it.
            emptyOperations.ForEach(op => undoOperations.Remove(op));
            // The list is cleared here so it can be reused for the redo pass.
            emptyOperations.Clear();

            foreach (var operation in redoOperations)
            {
                var details = operation.Details.Where(op => op.MeasurementId.Equals(measurementId)).ToList();

                foreach (var detail in details)
                {
                    operation.Details.Remove(detail);
                }

                if (operation.Details.Count == 0)
                {
                    emptyOperations.Add(operation);
                }
            }

            emptyOperations.ForEach(op => redoOperations.Remove(op));

            CanUndoRedoChanged?.Invoke(this, EventArgs.Empty);
        }

        private UndoableOperation GetOperationToUndo()
        {
            if (undoOperations.Count == 0)
                return null;

            var operation = undoOperations.First.Value;
            undoOperations.RemoveFirst();

            // The undone operation becomes the first one to redo.
            redoOperations.AddFirst(operation);

            CanUndoRedoChanged?.Invoke(this, EventArgs.Empty);

            return operation;
        }

        private UndoableOperation GetOperationToRedo()
        {
            if (redoOperations.Count == 0)
                return null;

            var operation = redoOperations.First.Value;
            redoOperations.RemoveFirst();

            undoOperations.AddFirst(operation);

            CanUndoRedoChanged?.Invoke(this, EventArgs.Empty);

            return operation;
        }

        public void PerformUndo()
        {
            if (!CanUndo)
                return;

            // The lists are updated and the event is raised before UndoControl applies the change.
            var operation = GetOperationToUndo();

            if (operation == null)
                return;

            operation.UndoControl.PerformUndo(operation);
        }

        public void PerformRedo()
        {
            if (!CanRedo)
                return;

            var operation = GetOperationToRedo();

            if (operation == null)
                return;

            operation.UndoControl.PerformRedo(operation);
        }
    }
}
