using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.FastReporter.Loopback.Interfaces;

namespace Ralsanex.FastReporter.Loopback
{
    /// <summary>
    /// Indicates the status of the loopback step
    /// </summary>
    public enum StepStatus
    {
        /// <summary>UnInitialized</summary>
        UnInitialized,
        /// <summary>Initialized</summary>
        Initialized,
        /// <summary>Started</summary>
        Started,
        /// <summary>Completed</summary>
        Completed,
        /// <summary>Cancelled</summary>
        Cancelled
    }

    /// <summary>
    /// Delegate to indicate the loopback creation process has been cancelled in the current step.
    /// </summary>
    public delegate void StepCancelled();

    /// <summary>
    /// Delegate to indicate that step has been selected.
    /// </summary>
    /// <param name="step">Selected IStep</param>
    public delegate void StepSelected(IStep step);
}

namespace Ralsanex.FastReporter.Loopback.Interfaces
{
    /// <summary>
    /// This interface has to be implemented by all the loopback steps.
    /// </summary>
    public interface IStep: IDisposable
    {
        /// <summary>
        /// Name of the loopback step to be used in the process.
        /// </summary>
        string Name
        {
            // Identifies the step within the process.
            get;
        }

        /// <summary>
        /// Caption of each loopback step.<br/>
        /// (Typically used to display the name of the selected step in the header on the left hand side. )
        /// </summary>
        string StepCaption
        {
            get;
        }

        /// <summary>
        /// Caption of each loopback step.<br/>
        /// (Typically used to display the name of the selected step in the header on the right hand side. )
        /// </summary>
        string ControlCaption
        {
            get;
        }

        /// <summary>
        /// Loopback steps status to indicate whether the step has been initialized , started, completed or cancelled.
        /// </summary>
        StepStatus StepStatus
        {
            // Records where the step is in its life cycle, from UnInitialized to Completed or
            // Cancelled.
            get; set;
        }

        /// <summary>
        /// Indicates whether step has any previous sequences.
        /// </summary>
        bool PreviousSupported
        {
            // Decides whether the step can be left by going back to an earlier step.
            get; set;
        }

        /// <summary>
        /// Indicates whether step has any following (next) sequences.
        /// </summary>
        bool NextSupported
        {
            // Decides whether 'Next' is enabled; raise NextSupportedChanged when it changes so the
            // host can refresh.
            get; set;
        }

        /// <summary>
        /// Loopback step initialization function.<br/>
        /// This is called when the step is selected .
        /// </summary> 
        void Initialize();

        /// <summary>
        /// Function to control the tasks performed when the step is completed.
        /// </summary>
        void BuildResult();

        /// <summary>
        /// List of steps that has to be complete before step can be initialized.
        /// </summary>
        List<IStep> RequiredSteps { get; set; }

        /// <summary>
        /// 'true' if user input is required to complete the process.
        /// </summary>
        bool IsUserInputRequiredToComplete { get; set; }

        /// <summary>
        /// Flag to indicate if step is active.
        /// </summary>
        bool IsActiveStep { get; set; }

        ///<summary>
        /// Flag to indicate if 'NextSupported '  has to be reset in case  'Previous' button is selected in the following step.
        ///<summary>
        bool ResetNextSupportedIfPreviousStepSelected
        {
            // When set, going back from the following step resets NextSupported on this step, so
            // it must be confirmed again.
            get; set;
        }
        /// <summary>
        /// Event to be raised when 'Next' button status is updated.
        /// </summary>
        event EventHandler NextSupportedChanged;

        /// <summary>
        /// Flag to indicate whether to displayed the option to keep the measurements in current project after loopback creation.
        /// </summary>
        bool DisplayKeepOriginalFilesInCurrentProject { get; set; }
        
        ///<summary>
        ///Flag to indicate whether to display the field caption [LINK 2] is used .
        ///<summary>
        bool DisplayLabelForLink2Selection { get; set; }

        /// <summary>
        /// Event to be raised when 'LINK 2' is defined in any file pair.
        /// </summary>
        event System.EventHandler DisplayLabelForLink2SelectionSelectionChanged;

        /// <summary>
        /// Function to release resources associated with.
        /// </summary>
        void ReleaseResources();
    }
}
