namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// Button sets of a message box (<see cref="MsgBoxOptions"/>). ViewModel and MsgBoxOptions
    /// name three of the sets MsgBox draws under other names; those names stand for the same sets.
    /// </summary>
    public enum WindowButtons
    {
        OK,
        OKCancel,
        ReTry,
        AbortRetryIgnore,
        RetryCancel,
        OverwriteOrCancelQuestion,
        YesNo,
        YesNoCancel,
        SaveQuestion,
        SaveQuestionEx,
        SaveQuestionExCancel,
        YesNoToAllNo,
        YesNoToAllCancel,
        OverwriteCancel = OverwriteOrCancelQuestion,
        SaveDontSave = SaveQuestionEx,
        SaveDontSaveCancel = SaveQuestionExCancel
    }
}
