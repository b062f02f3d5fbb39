/// <summary>
/// Decodes the loader's image bytes through System.Drawing and fills a RasterImage with size,
/// resolution, palette, pixel format and pixel data. Pixels are read row by row with GetPixel into
/// a packed RGB buffer of three bytes per pixel, so a 10×4 image gives 120 bytes. The buffer is
/// Flate-compressed, and the Flate filter is recorded only if that succeeded; an
/// IndexOutOfRangeException keeps the raw bytes. An image reported as having alpha is logged and
/// Load returns null; otherwise palette images are marked coloured and indexed, all others grey.
/// IsGifSignature accepts data starting with either of two header prefixes.
/// </summary>
internal class GifImage : ImageLoader {
	private PdfWriter writer;
	public static bool IsGifSignature(byte[] imageBytes) {
		bool isGif87 = ImageLoader.HasPrefix(gif87Signature, imageBytes);
		bool isGif89a = ImageLoader.HasPrefix(gif89aSignature, imageBytes);

		return (isGif87 | isGif89a);
	}

	private RasterImage rasterImage = new RasterImage();
	private System.IO.MemoryStream ms = new System.IO.MemoryStream();

	public GifImage(byte[] stream, string fileName) : base (stream, fileName) {
	}

	public override LoadedImage Load(PdfWriter rc, bool convertPNGToJPEG) {
		writer = rc;

		System.Drawing.Bitmap bitmaprgb = null;
		System.IO.MemoryStream inStream = new System.IO.MemoryStream(Data, 0, Data.Length);
		System.Drawing.Image pngImage = System.Drawing.Image.FromStream(inStream);
		if (pngImage is System.Drawing.Bitmap) {
			bitmaprgb = (System.Drawing.Bitmap)pngImage;	
		}

		rasterImage.SetHeightAtResolution(pngImage.Height, pngImage.VerticalResolution);
		rasterImage.SetWidthAtResolution(pngImage.Width, pngImage.HorizontalResolution);
		rasterImage.SetPalette(pngImage.Palette);

		((LoadedImage)rasterImage).setPixelFormat(pngImage.PixelFormat);

		// get the bytes
		int height = rasterImage.GetPixelHeight();
		int width = rasterImage.GetPixelWidth();
		byte[] b = new byte[height * width * 3];
		int index = 0;
		for (int j = 0; j < height; j++) {
			for (int i = 0; i < width; i++) {
				System.Drawing.Color rgb = bitmaprgb.GetPixel(i, j);
				b[index++] = rgb.R;
				b[index++] = rgb.G;
				b[index++] = rgb.B;
			}
		}

		pngImage.Dispose();
		inStream.Dispose();

		bool imageCompressed = false;
		try {
			b = FlateCompression.Compress(b);
			imageCompressed = true;
		}
		catch(System.IndexOutOfRangeException) {
			// just leave the stream alone...
		}

		((LoadedImage)rasterImage).setData(b);

		if (imageCompressed == true) {
			((LoadedImage)rasterImage).setFilterType(ImageDataFilter.Flate);
		}

		if ( rasterImage.HasAlpha() ) {
			torbera.logging.Logger.getLogger().severe("270 PNG files " +
				"which have the Alpha channel used not display properly" );
			return null;
		}
		if (rasterImage.HasPalette()) {
			rasterImage.SetColour(true);
			rasterImage.SetIndexed(true);
		}
		else if (rasterImage.HasAlpha()) {
			rasterImage.SetColour(true);
		}
		else if (rasterImage.HasPalette() == false && rasterImage.HasAlpha() == false) {
			rasterImage.SetGrey(true);
		}
		return rasterImage;		
	}

	private static readonly byte[] gif87Signature = { 71, 73, 70, 56, 55 };
	private static readonly byte[] gif89aSignature = {
		   71, 73, 70, 56, 57, 97 };
}
