/*
 * Models one node of a calibration step tree, with a status, an optional fiber type and
 * instruction, and optional child steps. NextStep walks the tree in pre-order and returns the
 * first node not in the Completed state. The owning sequence executes that node and listens to it
 * through the Started, Completed and Message events. The base Execute and Stop change status
 * synchronously and raise events with the step itself as sender, which the sequence relies on to
 * identify the step. Disposing releases the children and the instruction.
 */
using System;

namespace Ralsanex.Catalog.Olm.Models.CalibrationSequences
{
    public class CalibrationSequenceStep : IDisposable
    {
        //
        // Defines the step completion status
        //
        public enum StepStatus
        {
            NotDone,
            Executing,
            Completed,
            Aborted
        }

        #region Fields

        private bool disposed;

        #endregion

        #region Events

        public event EventHandler<OlmMessageEventArgs> Message;
        public event EventHandler Started;
        public event EventHandler Completed;

        #endregion

        #region Constructors

        public CalibrationSequenceStep()
        {
        }

        /// <summary>
        /// Builds a step with no children.
        /// </summary>
        public CalibrationSequenceStep(string displayName, OlmInstruction instruction, TestFiberType? testFiberType)
            : this(displayName, instruction, testFiberType, null)
        {
        }

        //
        // This constructor accepts child steps and builds the step hierarchy
        //
        public CalibrationSequenceStep(string displayName, OlmInstruction instruction, TestFiberType? testFiberType, CalibrationSequenceStep[] steps)
        {
            // Every new step starts as NotDone, the same value the parameterless constructor
            // leaves as the enum default.
            DisplayName = displayName;
            Instruction = instruction;
            TestFiberType = testFiberType;
            Steps = steps;
            Status = StepStatus.NotDone;
        }

        #endregion

        #region Properties

        public TestFiberType? TestFiberType
        {
            get;
            protected set;
        }

        public StepStatus Status
        {
            get;
            protected set;
        }

        public string DisplayName
        {
            get;
            protected set;
        }

        public OlmInstruction Instruction
        {
            get;
            protected set;
        }

        public CalibrationSequenceStep[] Steps
        {
            get;
            protected set;
        }

        /// <summary>
        /// Any status other than Completed, including Executing and Aborted, makes this step the
        /// next one. A parent is therefore returned before its children, and an aborted step blocks
        /// the steps after it. Example: a completed parent with children [Completed, NotDone]
        /// returns the second child; if both children are completed, the result is null.
        /// </summary>
        public CalibrationSequenceStep NextStep
        {
            get
            {
                // If this step isn't done yet, then this is the next step
                if(Status != StepStatus.Completed)
                {
                    return this;
                }

                // Recurse down the hierarchy until we find a step that isn't done yet
                if(Steps != null)
                {
                    foreach(var step in Steps)
                    {
                        var nextStep = step.NextStep;
                        if(nextStep != null)
                        {
                            return nextStep;
                        }
                    }
                }

                return null;
            }
        }

        #endregion

        #region Methods

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the children recursively and then the instruction, setting both to null so a
        /// later NextStep sees no children; the flag makes repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if(disposed)
            {
                return;
            }

            if(disposing)
            {
                if(Steps != null)
                {
                    foreach(var step in Steps)
                    {
                        step.Dispose();
                    }
                    Steps = null;
                }

                if(Instruction != null)
                {
                    Instruction.Dispose();
                    Instruction = null;
                }
            }

            disposed = true;
        }

        /// <summary>
        /// Status is set before each event, so handlers read Executing during Started and Completed
        /// during Completed; the sequence's AllowedOperations depends on this.
        /// </summary>
        public virtual void Execute()
        {
            // Default implementation starts and completes the step immediately
            Status = StepStatus.Executing;
            OnStarted();

            Status = StepStatus.Completed;
            OnCompleted();
        }

        public virtual void Stop()
        {
            Stop(false);
        }

        /// <summary>
        /// An already completed step is left alone and raises nothing. A silent stop still marks
        /// the step Completed, so NextStep moves past it with no listener notified. An Aborted step
        /// also becomes Completed here.
        /// </summary>
        internal virtual void Stop(bool silent)
        {
            // Default implementation marks a step as completed and raises the completed event unless silent
            if(Status != StepStatus.Completed)
            {
                Status = StepStatus.Completed;
                if (!silent)
                {
                    OnCompleted();
                }
            }
        }

        /// <summary>
        /// Children are set before the parent, and the status reaches every descendant without
        /// raising any event.
        /// </summary>
        public void SetStatusRecursive(StepStatus status)
        {
            if(Steps != null)
            {
                foreach(var step in Steps)
                {
                    step.SetStatusRecursive(status);
                }
            }

            Status = status;
        }

        protected void OnMessage(OlmMessageEventArgs e)
        {
            if(Message != null)
            {
                Message(this, e);
            }
        }

        protected virtual void OnCompleted()
        {
            if(Completed != null)
            {
                Completed(this, EventArgs.Empty);
            }
        }

        protected virtual void OnStarted()
        {
            if(Started != null)
            {
                Started(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
