namespace Ralsanex.Kernos.Hardware.XVideo.Interop
{
    /// <summary>
    /// The platform's video services (IBasicPlatform2.VideoServices); nothing in the tree calls a
    /// member of it, and its GUID is not in the tree.
    /// </summary>
    public interface XVideoCtr
    {
    }
}
