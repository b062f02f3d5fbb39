/*
 * Loads BMP bytes through System.Drawing and turns them into a BitmapImageData that holds
 * Flate-compressed RGB samples. IsBmpData checks the leading signature so a caller can pick this
 * loader. Load decodes the bytes with GDI+, passes the Bitmap to postLoad, and returns ImageInfo,
 * which postLoad fills. postLoad is virtual, so a subclass can change how the pixel data is taken.
 */
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using torbera.logging;

internal class BmpImage : ImageLoader {

    protected BitmapImageData ImageInfo = new BitmapImageData();

    private static readonly byte[] BmpSignature = new byte[2] {0x42, 0x4D};/* {'B', 'M'} */

    public BmpImage(byte[] stream, string fileName) : base(stream, fileName) {}

    /// <summary>
    /// True only when the data begins with the two signature bytes.
    /// </summary>
    public static bool IsBmpData(byte[] data){
        return ImageLoader.HasPrefix(BmpSignature, data);
    }

    public override LoadedImage Load(PdfWriter rc, bool convertPNGToJPEG) {
        Bitmap bitmap = null;
        MemoryStream ms = new MemoryStream(this.Data, 0, this.Data.Length);
        // GDI+ needs its source stream open for the whole life of the image, so ms is disposed
        // only after the image data has been copied.
        Image imageFromStream = Image.FromStream(ms);
        try {
            if (imageFromStream is Bitmap){
                bitmap = (Bitmap)imageFromStream;
            }
            this.postLoad(bitmap);
        } finally {
            imageFromStream.Dispose();
            ms.Dispose();
        }
        return this.ImageInfo;
    }

    protected virtual void postLoad(Bitmap bitmap) {
        this.ImageInfo.SetHeight(bitmap.Height, bitmap.VerticalResolution);
        this.ImageInfo.SetWidth(bitmap.Width, bitmap.HorizontalResolution);
        this.ImageInfo.SetPalette(bitmap.Palette);

        PixelFormat pixelFormat = bitmap.PixelFormat;
        this.ImageInfo.SetPixelFormat(bitmap.PixelFormat);


        // A 1-bit indexed source is recorded as 8-bit indexed in the image data, after the
        // original format has been stored.
        if( PixelFormat.Format1bppIndexed == pixelFormat )  {
            this.ImageInfo.SetPixelFormat(PixelFormat.Format8bppIndexed);
        }
        int height = this.ImageInfo.GetHeight();
        int width  = this.ImageInfo.GetWidth();
        int numcomp = 3;
        if( PixelFormat.Format1bppIndexed == pixelFormat)  {
            numcomp = 1;
        }
        numcomp = 3;
        // The buffer holds three bytes per pixel, so a 4 × 2 image gives 24 bytes before
        // compression.
        byte[] bitmapData = new byte[width * height * numcomp];
        int num = 0;

        // Pixels are read row by row from the top, each stored as R, G, B; any alpha reported by
        // GetPixel is dropped.
        for(int i = 0;i < height;i++) {
            for(int j = 0;j < width;j++) {
                Color pixel = bitmap.GetPixel(j,i);
                bitmapData[num++] = pixel.R;
                bitmapData[num++] = pixel.G;
                bitmapData[num++] = pixel.B;
           }
        }
        bitmapData = FlateCompression.Compress(bitmapData);
        this.ImageInfo.SetData(bitmapData);
        this.ImageInfo.SetFilterType(2);
        this.ImageInfo.SetColor(true);
        this.ImageInfo.SetIndexed(false);
    }
}
