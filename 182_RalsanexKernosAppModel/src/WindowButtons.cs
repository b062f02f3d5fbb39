namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// Button sets of a message box (<see cref="MsgBoxOptions"/>).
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
        YesNoToAllCancel
    }
}
