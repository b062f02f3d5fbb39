using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Ralsanex.Fip.Images
{
	/// <summary>
	/// Reuses memory across repeated extractions: children are cached by name, and their byte
	/// arrays come from a pool handed out in order and restarted by Rewind. After Rewind, new
	/// children get the same arrays as earlier ones and overwrite their contents.
	/// </summary>
	public class ParentGrayScaleBuffer:GrayScaleBuffer
	{
		private readonly List<byte[]> childBuffers = new List<byte[]>();
		private readonly Dictionary<string,GrayScaleBuffer> childGrayScaleBuffers = new Dictionary<string, GrayScaleBuffer>();
		public ParentGrayScaleBuffer(byte[] buffer, int width, int height):base(buffer, width, height)
		{
		}

		private int _index;
		public void Rewind()
		{
			_index = 0;
            childGrayScaleBuffers.Clear();
		}
		public override GrayScaleBuffer ExtractBuffer(Rectangle rectangle, string name)
		{
		    // The name is the only key; a second rectangle under an existing name returns the
		    // first extraction.
		    if (!childGrayScaleBuffers.ContainsKey(name))
		    {
		        childGrayScaleBuffers[name] = base.ExtractBuffer(rectangle, name);
            }

			return childGrayScaleBuffers[name];
		}

		protected override byte[] GetBuffer(int size)
		{
			if (_index >= childBuffers.Count)
				childBuffers.Add(base.GetBuffer(size));

			return childBuffers[_index++];
		}
	}
}
