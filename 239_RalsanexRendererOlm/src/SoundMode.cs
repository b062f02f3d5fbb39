namespace Ralsanex.Renderer.Olm
{
    /// <summary>
    /// None is listed last, so it is not the default value 0.
    /// </summary>
    public enum SoundMode
    {
        Fail,

        Diagnostic,

        LastElement,

        FirstElement,

        AcquisitionCompleted,

        None,

        // Stepping the selection to the next object, or back to the previous one.
        SelectEvent,

        SelectEventInverse
    }
}
