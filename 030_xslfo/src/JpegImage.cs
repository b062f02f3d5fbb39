using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using torbera.exceptions;

/// <summary>
/// Reads a JPEG image's size, sample depth, components and resolution from its markers and keeps
/// the data as it is, to be written with the DCTDecode filter.
/// </summary>
class JpegImage : ImageLoader, ImageSizing
{
    protected EncodedImage encodedImage = new EncodedImage();
    private int dpi;

    public JpegImage(byte[] data, string fileName) : base(data, fileName)
    {
    }

    /// <summary>
    /// JPEG data starts with the SOI marker FF D8 followed by another marker.
    /// </summary>
    public static bool IsJpegData(byte[] data)
    {
        return data != null && data.Length > 3 && data[0] == 0xFF && data[1] == 0xD8 && data[2] == 0xFF;
    }

    public void SetDpi(int value)
    {
        dpi = value;
    }

    public int GetDpi()
    {
        return dpi > 0 ? dpi : -1;
    }

    public override LoadedImage Load(PdfWriter rc, bool convertPNGToJPEG)
    {
        postLoad();
        return encodedImage;
    }

    /// <summary>
    /// Fills the result from Data: the frame header gives width, height, precision and the number
    /// of components; a JFIF header gives the resolution, else 72 dpi is assumed.
    /// </summary>
    protected void postLoad()
    {
        int xDensity = 0;
        int yDensity = 0;
        bool frameFound = false;
        int i = 2;
        while (i + 4 <= Data.Length)
        {
            if (Data[i] != 0xFF)
            {
                i++;
                continue;
            }
            int marker = Data[i + 1];
            if (marker == 0xD8 || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7) || marker == 0xFF)
            {
                i += marker == 0xFF ? 1 : 2;
                continue;
            }
            int length = (Data[i + 2] << 8) | Data[i + 3];
            int body = i + 4;
            if (marker == 0xE0 && length >= 14 && body + 12 <= Data.Length && Data[body] == 'J' && Data[body + 1] == 'F' && Data[body + 2] == 'I' && Data[body + 3] == 'F')
            {
                int units = Data[body + 7];
                xDensity = (Data[body + 8] << 8) | Data[body + 9];
                yDensity = (Data[body + 10] << 8) | Data[body + 11];
                if (units == 2)
                {
                    xDensity = (int)(xDensity * 2.54);
                    yDensity = (int)(yDensity * 2.54);
                }
                else if (units != 1)
                {
                    xDensity = 0;
                    yDensity = 0;
                }
            }
            else if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC && body + 6 <= Data.Length)
            {
                encodedImage.setBitsPerComponent(Data[body]);
                int height = (Data[body + 1] << 8) | Data[body + 2];
                int width = (Data[body + 3] << 8) | Data[body + 4];
                int components = Data[body + 5];
                encodedImage.SetComponents(components);
                encodedImage.setSourceHeight(height, yDensity);
                encodedImage.setSourceWidth(width, xDensity);
                encodedImage.setForceImageData(components >= 3);
                encodedImage.setJpegWithCMYK(components == 4);
                frameFound = true;
                break;
            }
            if (marker == 0xDA)
            {
                break;
            }
            i += 2 + length;
        }
        if (!frameFound)
        {
            throw new JPEGFormatException(getFileName(), "JPEG data has no frame header");
        }
        encodedImage.setData(Data);
        encodedImage.setCompressed(true);
    }

    /// <summary>
    /// The bitmap encoded as a JPEG, at the quality the user agent sets.
    /// </summary>
    protected byte[] EncodeJpeg(PdfWriter rc, Bitmap image)
    {
        MemoryStream output = new MemoryStream();
        ImageCodecInfo codec = setFileName("image/jpeg");
        if (codec == null)
        {
            image.Save(output, ImageFormat.Jpeg);
            return output.ToArray();
        }
        EncoderParameters parameters = new EncoderParameters(1);
        parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)xslfo.UserAgent.ImageQuality);
        image.Save(output, codec, parameters);
        return output.ToArray();
    }
}
