/*
 * Recognises image data by the two-byte prefix in tiffSignature. On load, it re-encodes the image
 * through System.Drawing, as PNG or, if the user agent's TIFFAsJPEGNotPNG flag is set, as JPEG. It
 * then passes the new bytes to PngImageReader or JpegImage and returns their result. Any exception
 * during conversion is logged and yields null, as does data that does not decode to a Bitmap.
 */
using Logger = torbera.logging.Logger;

class TiffImage : ImageLoader
{
	private static readonly byte[] tiffSignature = new byte[]{(byte) 'I', (byte) 'I'};

	public TiffImage(byte[] data, System.String fileName):base(data, fileName)
	{
	}

	public static bool IsTiffData(byte[] data)
	{
		return ImageLoader.HasPrefix(tiffSignature, data);
	}

	public override LoadedImage Load(PdfWriter rc, bool convertPNGToJPEG)
	{
		bool convertTIFFToPNG = true;
		if (rc.GetUserAgent().TIFFAsJPEGNotPNG)
		{
			convertTIFFToPNG = false;
		}

		if (convertTIFFToPNG == false)
		{
			Logger.getLogger().info("Attempting to convert TIF image to JPEG format(UserAgent.TIFFAsJPEGNotPNG=true)");
		}
		else
		{
			Logger.getLogger().info("Attempting to convert TIF image to PNG format(UserAgent.TIFFAsJPEGNotPNG=false)");
		}

		try
		{
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream(Data, 0, Data.Length))
			using (System.Drawing.Image image = System.Drawing.Image.FromStream(ms))
			if (image is System.Drawing.Bitmap)
			{
				System.Drawing.Bitmap bitMap = (System.Drawing.Bitmap) image;

				System.Drawing.Imaging.EncoderParameters encoderParameters = new System.Drawing.Imaging.EncoderParameters();
				// Quality 100 is passed to whichever encoder setFileName supplies for the chosen
				// MIME type.
				encoderParameters.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);

				System.Drawing.Imaging.ImageCodecInfo fmt = null;

				if (convertTIFFToPNG == false)
				{
					fmt = setFileName("image/jpeg");
				}
				else
				{
					fmt = setFileName("image/png");
				}

				Data = null;

				System.IO.MemoryStream converted = new System.IO.MemoryStream();
				if (bitMap.PixelFormat == System.Drawing.Imaging.PixelFormat.Format1bppIndexed)
				{
					// 1-bpp indexed images are saved directly
					bitMap.Save(converted, fmt, encoderParameters);
				}
				else
				{
					// Redraw the image at its vertical resolution before saving.
					float imageVerticalResolution = image.VerticalResolution;
					// Both sizes are scaled to the vertical resolution. For example, a 300 by 200
					// pixel image at 72 horizontal and 144 vertical resolution becomes 600 by 200.
					int nw = (int) (imageVerticalResolution * bitMap.Width / bitMap.HorizontalResolution);
					int nh = (int) (imageVerticalResolution * bitMap.Height / bitMap.VerticalResolution);

					// Indexed sources are redrawn into a 32-bit ARGB bitmap, because
					// Graphics.FromImage cannot draw on an indexed pixel format. Other sources
					// keep their own format.
					using (System.Drawing.Bitmap _out = new System.Drawing.Bitmap(nw, nh,
						(image.PixelFormat & System.Drawing.Imaging.PixelFormat.Indexed) != 0
							? System.Drawing.Imaging.PixelFormat.Format32bppArgb
							: image.PixelFormat))
					{
						_out.SetResolution(imageVerticalResolution, imageVerticalResolution);
						System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(_out);
						using (g)
						{
							g.DrawImage(image, new System.Drawing.Rectangle(0, 0, _out.Width, _out.Height), 0, 0,
							            image.Width, image.Height, System.Drawing.GraphicsUnit.Pixel);
						}

						_out.Save(converted, fmt, encoderParameters);
					}
				}

				Data = converted.ToArray();

				// Hand the converted data to the matching reader
				ImageLoader redirect = null;
				if (convertTIFFToPNG)
				{
					redirect = new PngImageReader(Data, "");
				}
				else
				{
					redirect = new JpegImage(Data, "");
				}

				// False is passed, so the PNG or JPEG reader does not convert the result again.
				return redirect.Load(rc, false);
			}
		}
		catch (System.Exception e)
		{
			Logger.getLogger().warning("Failed to convert image", e);
		}
		return null;
	}
}
