/*
 * Holds a row-major 8-bit image, Width bytes per row, and copies rectangular regions out of it
 * into new named buffers.
 */
using System;
using System.Drawing;
namespace Ralsanex.Fip.Images
{
	public class GrayScaleBuffer
	{

		public string Name {
			get;
			set;
		}

		protected GrayScaleBuffer ()
		{
		}

		public GrayScaleBuffer(byte[] buffer, int width, int height)
		{
			Buffer = buffer;
			Width = width;
			Height = height;
		}

		public byte[] Buffer {
			get;
			private set;
		}

		public int Width {
			get;
			private set;
		}

		public int Height {
			get;
			private set;
		}
		public Size Size
		{
			get { return new Size(Width, Height);}
		}
		public GrayScaleBuffer ExtractBuffer(Rectangle rectangle)
		{
			var name = string.Format ("{0}({1},{2})", Name, rectangle.X, rectangle.Y);
			return ExtractBuffer (rectangle,name);
		}

		/// <summary>
		/// Copies one row per loop into a packed buffer. With Width 100 and rectangle (10, 20, 5,
		/// 3), rows 20 to 22 start at offsets 2010, 2110 and 2210, filling 15 bytes. The rectangle
		/// is not clipped, so one reaching past the buffer makes Array.Copy throw.
		/// </summary>
		public virtual GrayScaleBuffer ExtractBuffer(Rectangle rectangle,string name)
		{
			var width = rectangle.Width;
			var height = rectangle.Height;
			var bottom = rectangle.Bottom;
			var buffer= GetBuffer(width*height);

			int index = 0;
			for(int line = rectangle.Y;line<bottom;line++)
			{
				int offset = line*Width+rectangle.X;
				System.Array.Copy(Buffer,offset,buffer,index,width);
				index+=width;
			}
			return new GrayScaleBuffer(buffer, width, height) { Name= name};
		}

		protected virtual byte[] GetBuffer(int size)
		{
			return new byte[size];
		}

		public GrayScaleBuffer Detach()
		{
			return new GrayScaleBuffer (){ Buffer = (byte[])Buffer.Clone(),Width=Width,Height=Height,Name=Name};
		}
	}
}
