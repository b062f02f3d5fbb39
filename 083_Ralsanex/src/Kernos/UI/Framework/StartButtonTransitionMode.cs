namespace Ralsanex.Kernos.UI.Framework {
    /// <summary>
    /// AutoTransition comes first, so it is the default value of this type.
    /// </summary>
    public enum StartButtonTransitionMode {
        AutoTransition,
        ManualTansition,
        // The protocol application's name: the state changes only when the application sets it.
        PreventPrematureChange = ManualTansition,
        // 112's Ethernet side bar.
        Automatic = AutoTransition,
        // The OLM application (064): no automatic transition, the application sets the state.
        None = ManualTansition
    } // end enum StartButtonTransitionMode
} // end namespace Ralsanex.Kernos.UI.Framework
