/*
 * Parses an in-memory PNG into a LoadedImage for PDF output. After the signature, it walks the
 * chunks: it validates IHDR, copies PLTE, concatenates IDAT payloads and reads the pHYs
 * resolution. The result is then marked as Flate data, with a colour model taken from the IHDR
 * colour bits. If JPEG conversion is requested, it instead decodes the whole file with
 * System.Drawing, optionally drops alpha, re-encodes at quality 75 and returns the loaded JPEG, or
 * null on failure. LoadFromRawData skips parsing and presents Data as raw 1-bit grey samples.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using torbera.exceptions;
using torbera.logging;

class PngImageReader : ImageLoader
{
    /// <summary>
    /// Dots per inch taken from a metre-based pHYs chunk. Both stay 0 when the file has no such
    /// chunk.
    /// </summary>
    private int dpiX;
    private int dpiY;
    private PdfWriter writer;

    /// <summary>
    /// True when a starts with the signature bytes; the comparison is done by
    /// ImageLoader.HasPrefix.
    /// </summary>
    public static bool HasPngSignature(byte[] a)
    {
        return ImageLoader.HasPrefix(PngSignature, a);
    }

    /// <summary>
    /// Loops over the chunks until IEND or until the data runs out. Each chunk is a 4-byte length,
    /// a 4-byte type, the data and a 4-byte CRC.
    /// </summary>
    private void ReadChunks()
    {
        int _lengthLen = 4;
        int _typeLen = 4;
        int _crcLen = 4;
        bool _end = false;

        while (!_end)
        {
            // The chunk start is kept so that the next chunk's offset is computed from it, no
            // matter how far a handler has read.
            int _pos = Position;
            int _read = readInt32();

            // Ends quietly when the length field reaches the last byte or the one before it, so
            // truncated input keeps whatever was already read.
            if (Position >= Data.Length - 1)
            {
                return;
            }

            // Rejects a negative length, or a length larger than the bytes left after the type
            // field, with PNGFormatException.
            if (_read < 0 || _read > Data.Length - Position - _typeLen)
            {
                throw new PNGFormatException(getFileName(), "PNG file has a chunk length that does not fit in the file");
            }

            // Example: an IHDR at offset 8 with length 13 ends at 8+4+13+4+4 = 33.
            int _chunkEnd = _pos + _lengthLen + _read + _typeLen + _crcLen;

            // Each type byte becomes one char, and Position advances to the start of the chunk
            // data where the handlers read.
            String _type = new String(new char[] { (char)Data[Position++], (char)Data[Position++], 
			                                         (char)Data[Position++], (char)Data[Position++]});

            if ("IHDR".Equals(_type))
            {
                ReadHeader();
            }
            else if ("IEND".Equals(_type))
            {
                _end = true;
            }
            else if ("IDAT".Equals(_type))
            {
                ReadImageData(_read);
            }
            else if ("PLTE".Equals(_type))
            {
                ReadPalette(_read);
            }
            else if ("pHYs".Equals(_type))
            {
                ReadPhysicalDimensions(_read);
            }

            // Skips any unread data and the CRC bytes. Chunk types not listed above are passed
            // over this way.
            Position = _chunkEnd;
        }
    }

    /// <summary>
    /// PLTE bytes are copied raw, and their count is stored as the palette length.
    /// </summary>
    private void ReadPalette(int _len)
    {
        info.SetPaletteLength(_len);
        byte[] _palette = new byte[_len];
        Array.Copy(Data, Position, _palette, 0, _len);
        info.SetPaletteBytes(_palette);
    }

    // add dots per inch information for PDF
    // pHYs section is optional
    private void ReadPhysicalDimensions(int _len)
    {
        // Pixels per unit for each axis, followed by the unit byte.
        double width = (int)readUInt32();
        double height = (int)readUInt32();
        int unit = readNextByte();
        if (unit == 1)
        {
            // Example: 2835 times 0.0254 gives 72.009, which truncates to 72.
            dpiX = (int)(width * 0.0254); // pixels per meter to pixels per inch
            dpiY = (int)(height * 0.0254);
        }
        else
        {
            // (0) meaning unknown, which should not be specified
            Logger.getLogger().info("png file '" + getFileName() + "' does not contain a dpi value");
        }
    }

    // read actual image data
    private void ReadImageData(int _len)
    {
        // IDAT payloads are appended in file order into one stream, which Load then hands over as
        // Flate data.
        imageData.Write(Data, Position, _len);
    }

    private PngInfo info = new PngInfo();
    private System.IO.MemoryStream imageData = new System.IO.MemoryStream();

    public PngImageReader(byte[] memory, String fileName)
        : base(memory, fileName) { }

    /// <summary>
    /// Reads the IHDR fields in order and throws PNGFormatException on a zero size, a bit depth
    /// other than 1, 2, 4, 8 or 16, a nonzero compression or filter method, or interlacing.
    /// </summary>
    private void ReadHeader()
    {
        info.SetPixelWidth(readInt32());
        if (info.GetPixelWidth() == 0)
        {
            throw new PNGFormatException(getFileName(), "PNG file cannot have zero width in IHDR section");
        }
        info.SetPixelHeight(readInt32());
        if (info.GetPixelHeight() == 0)
        {
            throw new PNGFormatException(getFileName(), "PNG file cannot have zero height in IHDR section");
        }
        info.SetBitDepth(readNextByte());
        int _bitDepth = info.getBitsPerComponent();
        if (_bitDepth != 1 && _bitDepth != 2 && _bitDepth != 4 && _bitDepth != 8 && _bitDepth != 16)
        {
            throw new PNGFormatException(getFileName(), "PNG file cannot have bit depth not one of( 1,2,4,8,16) in IHDR section");
        }
        int _colorType = readNextByte();
        // Colour type bits: 1 means palette, 2 means colour, 4 means alpha. Type 6 sets colour and
        // alpha; type 3 sets palette and colour.
        info.SetPalette((_colorType & 1) != 0);
        ((LoadedImage)info).setForceImageData((_colorType & 2) != 0);
        info.SetAlpha((_colorType & 4) != 0);
        int _compressionMethod = readNextByte();
        if (_compressionMethod != 0)
        {
            throw new PNGFormatException(getFileName(), "PNG file cannot compression method which is not 0");
        }
        int _filterMethod = readNextByte();
        if (_filterMethod != 0)
        {
            throw new PNGFormatException(getFileName(), "PNG file cannot filter method which is not 0");
        }
        int _interlaceMethod = readNextByte();
        if (_interlaceMethod != 0)
        {
            throw new PNGFormatException(getFileName(), "PNG files which are interlaced are not supported");
        }
    }

    /// <summary>
    /// Parses the chunks and fills info. If convertPNGToJPEG is set, it returns the converted JPEG,
    /// or null on failure, instead.
    /// </summary>
    public override LoadedImage Load(PdfWriter rc, bool convertPNGToJPEG)
    {
        writer = rc;

        // Parsing starts right after the signature bytes, which are not re-checked here.
        Position = PngSignature.Length;
        ReadChunks();

        // dpi stays 0 here unless a metre-based pHYs chunk was read.
        info.SetHeightAtResolution(info.GetPixelHeight(), dpiY);
        info.SetWidthAtResolution(info.GetPixelWidth(), dpiX);
        info.SetBitDepth(info.getBitsPerComponent());
        ((LoadedImage)info).setData(imageData.ToArray());
        ((LoadedImage)info).setFilterType(ImageDataFilter.Flate);

        // if we dont want transparent layers we should convert this image to JPEG
        if (convertPNGToJPEG)
        {
            // The PNG size is kept only for the log line after conversion.
            int _pngLength = Data.Length;

            // Alpha does not survive conversion, so a transparent image only triggers a warning
            // and conversion still goes ahead.
            if (info.HasAlpha())
            {
                Logger.getLogger().warning("Attempting to convert transparent PNG image to JPEG format");
            }

            Logger.getLogger().info("converting PNG '" + getFileName() + "' to JPEG to reduce image size");

            Image _image = null;
            try
            {
                MemoryStream ms = new MemoryStream(Data, 0, Data.Length);
                // Decodes the complete PNG file with embedded colour management enabled.
                _image = Image.FromStream(ms, true);
                PixelFormat pixelFormat = _image.PixelFormat;
                Bitmap _bitmapImage = null;
                if (_image is Bitmap)
                {
                    _bitmapImage = _image as Bitmap;
                    // Only a 32-bit ARGB bitmap with PNGStripAlphaBits set is first copied pixel
                    // by pixel into a 24-bit RGB bitmap.
                    if (pixelFormat == PixelFormat.Format32bppArgb && rc.GetUserAgent().PNGStripAlphaBits)
                    {
                        Bitmap _stripped = new Bitmap(_bitmapImage.Width, _bitmapImage.Height, PixelFormat.Format24bppRgb);

                        // Despite the names, _w holds the height and _h the width, which matches
                        // the y and x loops.
                        int _w = _stripped.Height;
                        int _h = _stripped.Width;
                        for (int y = 0; y < _w; y++)
                        {
                            for (int x = 0; x < _h; x++)
                            {
                                Color _c = _bitmapImage.GetPixel(x, y);
                                _stripped.SetPixel(x, y, _c);
                            }
                        }
                        // The source is disposed here, and _image is pointed at the copy so that
                        // the finally block disposes the copy instead.
                        _image.Dispose();
                        _bitmapImage = _stripped;
                        _image = _stripped;
                        pixelFormat = _image.PixelFormat;
                    }

                    EncoderParameters eps = new EncoderParameters();
                    eps.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 75L);
                    ImageCodecInfo ici = setFileName("image/jpeg");

                    // Data, shared with the base reader, is replaced by the JPEG bytes, so this
                    // reader holds JPEG data from now on.
                    Data = null;
                    MemoryStream _diskCache = new MemoryStream();
                    _bitmapImage.Save(_diskCache, ici, eps);
                    Data = _diskCache.ToArray();

                    JpegImage _jpegImage = new JpegImage(Data, "");
                    // The JPEG load gets the user agent's ConvertPNGToJPEG flag, not this call's
                    // argument.
                    LoadedImage _jpeg = _jpegImage.Load(rc, rc.GetUserAgent().ConvertPNGToJPEG);

                    Logger.getLogger().info("PNG was " + _pngLength + " bytes, JPEG is " + Data.Length);

                    return _jpeg;
                }
            }
            catch (Exception _t)
            {
                // Any failure is logged and not rethrown, which leads to the null return below.
                Logger.getLogger().warning("Failed to convert image", _t);
            }
            finally
            {
                // Disposes whichever image _image points to at the end, on both success and
                // failure.
                if (_image != null)
                {
                    _image.Dispose();
                }
            }

            // Reached when the decoded image is not a Bitmap or when conversion threw. The caller
            // gets null, not the PNG info.
            return null;
        }

        // A palette gives indexed colour, the colour bit alone gives colour, and anything else is
        // treated as grey.
        if (info.HasPalette())
        {
            info.SetColour(true);
            info.SetIndexed(true);
        }
        else if (((LoadedImage)info).getForceImageData())
        {
            info.SetColour(true);
        }
        else if (!info.HasPalette() && !((LoadedImage)info).getForceImageData())
        {
            info.SetGrey(true);
        }

        return info;
    }

    /// <summary>
    /// Treats Data as uncompressed 1-bit grey samples of the given size. The dpi fields hold values
    /// from an earlier Load, or 0 otherwise.
    /// </summary>
    public LoadedImage LoadFromRawData(PdfWriter rc, int width, int height)
    {
        writer = rc;
        info.SetHeightAtResolution(height, dpiY);
        info.SetWidthAtResolution(width, dpiX);
        info.SetBitDepth(1);
        ((LoadedImage)info).setData(Data);
        ((LoadedImage)info).setFilterType(ImageDataFilter.Raw);

        info.SetColour(false);
        info.SetIndexed(false);
        info.SetGrey(true);
        return info;
    }

    /// <summary>
    /// The signature that HasPngSignature tests for and that Load skips.
    /// </summary>
    private static readonly byte[] PngSignature = { 137, 80, 78, 71, 13, 10, 26, 10 };
}
