namespace Ralsanex.Kernos.UI.Framework {
    /// <summary>
    /// AutoTransition comes first, so it is the default value of this type.
    /// </summary>
    public enum StartButtonTransitionMode {
        AutoTransition,
        ManualTansition
    } // end enum StartButtonTransitionMode
} // end namespace Ralsanex.Kernos.UI.Framework
