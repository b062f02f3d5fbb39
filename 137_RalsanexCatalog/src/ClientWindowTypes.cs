using System;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Window boxes.
    /// </summary>
    [Flags]
    public enum WindowBoxes
    {
        /// <summary>
        /// No box.
        /// </summary>
        None = 0,
        /// <summary>
        /// Close box.
        /// </summary>
        Close = 1,
        /// <summary>
        /// Help box.
        /// </summary>
        Help = 2,
        /// <summary>
        /// Minimize box.
        /// </summary>
        Minimize = 4,
        /// <summary>
        /// Maximize box.
        /// </summary>
        Maximize = 8,
        /// <summary>
        /// All boxes.
        /// </summary>
        All = 15,
        /// <summary>
        /// All boxes but help.
        /// </summary>
        AllButHelp = 13,
        // The message box of the CUIF shell (138): a plain message window with no title-bar boxes of its own.
        Message = 16
    }

    /// <summary>
    /// Window buttons.
    /// </summary>
    public enum WindowButtons
    {
        /// <summary>
        /// No button.
        /// </summary>
        None = 0,
        /// <summary>
        /// OK button.
        /// </summary>
        OK = 1,
        /// <summary>
        /// Cancel button.
        /// </summary>
        Cancel = 2,
        /// <summary>
        /// OK and Cancel buttons.
        /// </summary>
        OKCancel = 3,
        /// <summary>
        /// OK, Cancel and Apply buttons.
        /// </summary>
        OKCancelApply = 4,
        /// <summary>
        /// Yes and No buttons.
        /// </summary>
        YesNo = 5,
        /// <summary>
        /// Yes, No and Cancel buttons.
        /// </summary>
        YesNoCancel = 6,
        /// <summary>
        /// Retry and Cancel buttons.
        /// </summary>
        RetryCancel = 7,
        /// <summary>
        /// Abort, Retry and Ignore buttons.
        /// </summary>
        AbortRetryIgnore = 8,
        /// <summary>
        /// Save, Don't Save and Cancel buttons.
        /// </summary>
        SaveDontSaveCancel = 9,
        /// <summary>
        /// Save and Don't Save buttons.
        /// </summary>
        SaveDontSave = 10,
        // The CUIF shell's (138) button sets.
        CancelRetryContinue = 11,
        OkCancelRetry = 12,
        OkCancelClose = 13,
        CancelTryContinue = 14,
        AbortRetry = 15,
        SaveAsDontSave = 16
    }

    /// <summary>
    /// Defines a method to close a window.
    /// </summary>
    /// <param name="cancel">Whether to ask the window to cancel itself.</param>
    public delegate bool WindowCloseDelegate(bool cancel);

    /// <summary>
    /// Window icons.
    /// </summary>
    public enum WindowIcon
    {
        /// <summary>
        /// Warning icon.
        /// </summary>
        Warning = 0,
        /// <summary>
        /// Question icon.
        /// </summary>
        Question = 1,
        /// <summary>
        /// Pass icon.
        /// </summary>
        Pass = 2,
        /// <summary>
        /// Fail icon.
        /// </summary>
        Fail = 3,
        /// <summary>
        /// Error icon.
        /// </summary>
        Error = 4,
        /// <summary>
        /// Information icon.
        /// </summary>
        Information = 5,
        /// <summary>
        /// No icon.
        /// </summary>
        None = 6,
        // The CUIF shell's (138) other and confirmation icons.
        Other = 7,
        Confirm = 8
    }

    /// <summary>
    /// Defines a method to open a window.
    /// </summary>
    /// <param name="modal">Whether the window is modal.</param>
    public delegate WindowResult WindowOpenDelegate(bool modal);

    /// <summary>
    /// Window open states.
    /// </summary>
    public enum WindowOpenState
    {
        /// <summary>
        /// The window is closed.
        /// </summary>
        Closed = 0,
        /// <summary>
        /// The window is opened as modal.
        /// </summary>
        OpenedModal = 1,
        /// <summary>
        /// The window is opened as modeless.
        /// </summary>
        OpenedModeless = 2
    }

    /// <summary>
    /// Window results.
    /// </summary>
    public enum WindowResult
    {
        /// <summary>
        /// No result.
        /// </summary>
        None = 0,
        /// <summary>
        /// OK result.
        /// </summary>
        OK = 1,
        /// <summary>
        /// Cancel result.
        /// </summary>
        Cancel = 2,
        /// <summary>
        /// Yes result.
        /// </summary>
        Yes = 3,
        /// <summary>
        /// No result.
        /// </summary>
        No = 4,
        /// <summary>
        /// Abort result.
        /// </summary>
        Abort = 5,
        /// <summary>
        /// Retry result.
        /// </summary>
        Retry = 6,
        /// <summary>
        /// Ignore result.
        /// </summary>
        Ignore = 7,
        /// <summary>
        /// Custom result.
        /// </summary>
        Custom = 8,
        // The CUIF shell's (138) trial windows' results.
        Continue = 9,
        Alternative1 = 10,
        Alternative2 = 11,
        Restart = 12,
        NoActionRequired = 13,
        Unknown = 14,
        Next = 15,
        ModeChanged = 16
    }
}
