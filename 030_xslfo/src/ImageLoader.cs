/*
 * Base for image loaders over a byte buffer; subclasses implement Load, can test magic bytes with
 * HasPrefix, and can find a System.Drawing encoder by MIME type.
 */
using System;
using System.Drawing.Imaging;
using torbera.logging;
using xslfo;
internal abstract class ImageLoader : BinaryStreamBuffer {
    public abstract LoadedImage Load(PdfWriter rc, Boolean convertPNGToJPEG);
    public ImageLoader(Byte[] data, String fileName) : base(data, fileName) {}
    /// <summary>
    /// Compares only the first min(data.Length, prefix.Length) bytes, so empty data, or data
    /// shorter than the prefix whose bytes agree, returns true.
    /// </summary>
    protected static Boolean HasPrefix(Byte[] data, Byte[] prefix) {
        for (Int32 length = System.Math.Min(data.Length, prefix.Length), i = 0; i < length; i++) {
            if (data[i] != prefix[i]) {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Returns the first installed encoder whose MimeType equals the argument exactly, or null when
    /// there is none; an empty encoder list also logs a severe message.
    /// </summary>
    protected ImageCodecInfo setFileName(String mimeType) {
        ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
        Int32 count = encoders.GetLength(0);
        if (count == 0) {
            Logger.getLogger().severe("No image codecs found");
            return null;
        }
        foreach (ImageCodecInfo encoder in encoders) {
            if (encoder.MimeType == mimeType) {
                return encoder;
            }
        }
        return null;
    }
}
