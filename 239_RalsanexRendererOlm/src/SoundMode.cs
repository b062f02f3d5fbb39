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

        None
    }
}
