using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// The zoom-in box control a zoom-in box presenter drives.
    /// </summary>
    public interface IZoomInBoxControl : IZoomInBox, IApplicationViewContent
    {
    }
}
