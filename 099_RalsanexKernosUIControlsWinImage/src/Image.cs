namespace Ralsanex.Kernos.UI.Controls.Win.Imager.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of ImageClass: its default interface IImage plus its events.
    /// </summary>
    [ComImport, Guid("57E76A5D-A468-4E90-88C6-4058AFDFB2EB"), CoClass(typeof(ImageClass))]
    public interface Image : IImage, _IImageEvents_Event
    {
    }
}
