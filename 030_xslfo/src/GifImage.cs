internal class GifImage : ImageLoader {
	private PdfWriter writer;
	public static bool IsGifSignature(byte[] imageBytes) {
		bool isGif87 = ImageLoader.HasPrefix(gif87Signature, imageBytes);
		bool isGif89a = ImageLoader.HasPrefix(gif89aSignature, imageBytes);

		return (isGif87 | isGif89a);
	}

	private RasterImage ii = new RasterImage();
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

		ii._1(pngImage.Height, pngImage.VerticalResolution);
		ii._2(pngImage.Width, pngImage.HorizontalResolution);
		ii._1(pngImage.Palette);

		((LoadedImage)ii).setPixelFormat(pngImage.PixelFormat);

		// get the bytes
		int height = ii.dls();
		int width = ii._4();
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

		((LoadedImage)ii).setData(b);

		if (imageCompressed == true) {
			((LoadedImage)ii).setFilterType(ImageDataFilter.Flate);
		}

		if ( ii._2() ) {
			torbera.logging.Logger.getLogger().severe("270 PNG files " +
				"which have the Alpha channel used not display properly" );
			return null;
		}
		if (ii._1()) {
			ii._4(true);
			ii._5(true);
		}
		else if (ii._2()) {
			ii._4(true);
		}
		else if (ii._1() == false && ii._2() == false) {
			ii._3(true);
		}
		return ii;		
	}

	private static readonly byte[] gif87Signature = { 71, 73, 70, 56, 55 };
	private static readonly byte[] gif89aSignature = {
		   71, 73, 70, 56, 57, 97 };
}
