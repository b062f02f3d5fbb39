namespace Ralsanex.Kernos.UI.Controls.Win.Imager.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of ImageMinistubClass: its default interface IImageMinistub plus its events.
    /// </summary>
    [ComImport, Guid("9031FFA8-1813-43DD-90CF-40B53CB7CE2E"), CoClass(typeof(ImageMinistubClass))]
    public interface ImageMinistub : IImageMinistub, _IImageMinistubEvents_Event
    {
    }
}
