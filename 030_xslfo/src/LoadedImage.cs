/*
 * Holds a loaded image's bytes and metadata: size in source pixels and in thousandths of a point,
 * bits per component, flags for indexed, compressed and CMYK JPEG data, an optional base64 copy,
 * an optional soft mask and an optional clip rectangle. Most members store and return a value.
 * setSourceWidth and setSourceHeight derive the point size from the source DPI, and
 * isWindowsBitmap and GetAspectRatio combine fields.
 */
using System;
using System.Drawing.Imaging;
using xslfo.utils;
partial class LoadedImage
{
	private ClipRect clipRect;
	private bool windowsBitmap;
	private System.Drawing.Imaging.PixelFormat pixelFormat;
	private bool forceImageData;
	private System.String base64data;
	private int originalWidth;
	private int originalHeight;
	/// <summary>
	/// height and width are in thousandths of a point, while sourceHeight and sourceWidth are in
	/// pixels.
	/// </summary>
	private int height;
	private int width;
	private int sourceHeight;
	private int sourceWidth;
	private int bitsPerComponent;
	private bool indexed;
	private System.String path;
	private System.String sourceName;
	private bool isJpegWithCMYK;
	private bool compressed;
	private byte[] data;
	private SoftMask associatedAlpha;

	public LoadedImage()
	{
		// New images count as Windows bitmaps, and their type and filter start at 0.
		this.windowsBitmap = true;
		imageType = 0;
		filterType = 0;
	}
	
	public void  setForceImageData(bool fid)
	{
		this.forceImageData = fid;
	}
	
	public bool getForceImageData()
	{
		return forceImageData;
	}
	
	public void  setAssociatedAlpha(SoftMask alpha)
	{
		this.associatedAlpha = alpha;
	}
	
	public bool hasAssociatedAlpha()
	{
		return !(associatedAlpha == null);
	}
	
	public SoftMask getAssociatedAlpha()
	{
		return associatedAlpha;
	}
	
	public bool isWindowsBitmap()
	{
		// An attached soft mask makes this false, whatever the flag holds.
		return windowsBitmap && associatedAlpha == null;
	}
	
	public void  setWindowsBitmap(bool b)
	{
		windowsBitmap = b;
	}

	public void  setBase64Data(System.String data)
	{
		this.base64data = data;
	}
	
	public System.String getBase64Data()
	{
		return base64data;
	}
	
	public void  setImageType(ImageDataKind type)
	{
		imageType = type;
	}
	
	public ImageDataKind getImageType()
	{
		return imageType;
	}

	public void  setData(byte[] data)
	{
		this.data = data;
	}
	
	public void  setPath(System.String path)
	{
		this.path = path;
	}
	
	public void  setSourceName(System.String name)
	{
		this.sourceName = name;
	}
	
	public System.String GetSourceName()
	{
		return sourceName;
	}
	
	public System.String GetPath()
	{
		return path;
	}
	
	/// <summary>
	/// The base class does nothing here. Subclasses may override it to size the image for an inline
	/// area.
	/// </summary>
	public virtual void  computeDimensions(PdfWriter rc, InlineImageArea word)
	{
	}
	
	public int getHeight()
	{
		return height;
	}
	
	public float getHeightAsFloat()
	{
		return height;
	}
	
	public int getWidth()
	{
		return width;
	}
	
	public float getWidthAsFloat()
	{
		return width;
	}
	
	public virtual int getBitsPerComponent()
	{
		return bitsPerComponent;
	}

	public void  setSourceWidth(int sourceWidth, float sourceDpi)
	{
		this.sourceWidth = sourceWidth;
		// With DPI 0 each pixel becomes 1000 units, one point, so 300 px gives 300000.
		if (sourceDpi == 0)
		{
			setWidth(sourceWidth * 1000);
		}
		else
		{
			// Width is 1000 × pixels × 72 / DPI, truncated. For example, 300 px at 150 DPI gives
			// 144000, which is 144 points.
			setWidth((int) (1000 * sourceWidth * 72f / sourceDpi));
		}
	}

	public void  setSourceHeight(int sourceHeight, float sourceDpi)
	{
		this.sourceHeight = sourceHeight;
		if (sourceDpi == 0)
		{
			setHeight(sourceHeight * 1000);
		}
		else
		{
			// Height follows the same rule as width.
			setHeight((int) (1000 * sourceHeight * 72f / sourceDpi));
		}
	}

	public void  setWidth(int w)
	{
		this.width = w;
	}
	
	public void  setHeight(int h)
	{
		this.height = h;
	}

	public int getSourceWidth()
	{
		return sourceWidth;
	}

	public int getSourceHeight()
	{
		return sourceHeight;
	}

	public byte[] GetData()
	{
		return data;
	}
	
	public void  setFilterType(ImageDataFilter type)
	{
		filterType = type;
	}
	
	public ImageDataFilter getFilterType()
	{
		return filterType;
	}
	
	public void  setBitsPerComponent(int bits)
	{
		this.bitsPerComponent = bits;
	}
	
	public void  setJpegWithCMYK(bool b)
	{
		this.isJpegWithCMYK = b;
	}
	
	public void  setCompressed(bool b)
	{
		this.compressed = b;
	}
	
	public bool IsCompressed()
	{
		return compressed;
	}
	
	public bool isJpegCMYK()
	{
		return isJpegWithCMYK;
	}
	
	/// <summary>
	/// The values stored here are what getWidthOnSource and getHeightOnSource return.
	/// </summary>
	public void  setOriginalWidthMpts(int w)
	{
		this.originalWidth = w;
	}
	
	public void  setOriginalHeightMpts(int h)
	{
		this.originalHeight = h;
	}

	public int getWidthOnSource()
	{
		return originalWidth;
	}

	public int getHeightOnSource()
	{
		return originalHeight;
	}

	public void  setIndexed(bool indexed)
	{
		this.indexed = indexed;
	}
	
	public virtual bool isIndexed()
	{
		return indexed;
	}
	
	public void  setPixelFormat(System.Drawing.Imaging.PixelFormat format)
	{
		this.pixelFormat = format;
	}
	
	public System.Drawing.Imaging.PixelFormat getPixelFormat()
	{
		return pixelFormat;
	}

	/// <summary>
	/// Returns height divided by width, so 200×100 source pixels give 0.5. A width of 0 or less
	/// gives 0 instead of dividing.
	/// </summary>
	public float GetAspectRatio()
	{
		float result = 0;
		if (sourceWidth > 0)
		{
			result = (float)sourceHeight / (float)sourceWidth;
		}
		return result;
	}

	/// <summary> Returns the clip rect for this image.</summary>
	/// <returns> a ClipRect or null.
	/// </returns>
    public ClipRect getClipRect()
    {
        return clipRect;
    }

	/// <summary> Sets the clip rect for this image.</summary>
	/// <param name="clipRect">the clip rect
	/// </param>
	public void  setClipRect(ClipRect clipRect)
	{
		this.clipRect = clipRect;
	}
}
