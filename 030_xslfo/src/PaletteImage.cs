/*
 * A LoadedImage with a GDI+ ColorPalette. It can export the palette as packed RGB bytes and maps
 * the pixel format to bits per component.
 */
using System.Drawing;
using System.Drawing.Imaging;

class PaletteImage:LoadedImage
{
	ColorPalette palette;

	public void  setPalette(ColorPalette palette)
	{
		this.palette = palette;
	}
	
	public byte[] GetPaletteBytes()
	{
		int totalColour = 0;
		if (palette != null)
		{
			if ((palette.Entries != null))
			{
				totalColour = palette.Entries.Length;
			}
		}
		// Three bytes are written per entry, R then G then B, with alpha dropped, so 2 entries
		// give 6 bytes. A missing palette or missing entries give an empty array.
		byte[] table = new byte[totalColour * 3];
		int count = 0;
		for (int i = 0; i < totalColour; i++)
		{
			Color color = palette.Entries[i];
			table[count++] = (byte) color.R;
			table[count++] = (byte) color.G;
			table[count++] = (byte) color.B;
		}
		return table;
	}
	
	public int GetPaletteSize()
	{
		if (palette == null)
		{
			return 0;
		}
		else
		{
			return palette.Entries.Length;
		}
	}
	
	public override int getBitsPerComponent()
	{
		PixelFormat format = getPixelFormat();
		// Every 16-, 24- and 32-bit format reports 8. The indexed formats report their index depth
		// of 8, 4 or 1, and any other format reports 0.
		if (format == PixelFormat.Format16bppGrayScale || format == PixelFormat.Format16bppRgb555 || format == PixelFormat.Format16bppRgb565)
		{
			return 8;
		}
		else if (format == PixelFormat.Format32bppArgb || format == PixelFormat.Format32bppRgb || format == PixelFormat.Format32bppPArgb)
		{
			return 8;
		}
		else if (format == PixelFormat.Format24bppRgb)
		{
			return 8;
		}
		else if (format == PixelFormat.Format8bppIndexed)
		{
			return 8;
		}
		else if (format == PixelFormat.Format4bppIndexed)
		{
			return 4;
		}
		else if (format == PixelFormat.Format1bppIndexed)
		{
			return 1;
		}
		else
		{
			return 0; // unknown
		}
	}
}
