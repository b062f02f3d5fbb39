/*
 * Keeps the 30 most recently placed image records in a ring of slots, with a dictionary from
 * handle to slot for lookups. Placing a new record takes the next slot in turn and hands back the
 * record it pushed out, so the caller can write that record to disk.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Fip.Images.Streaming
{
	internal class CmaxImageBuffer
	{
		private const int InMemoryCount = 30;
		private readonly CmaxImageInfo[] _inMemory;
		private readonly Dictionary<CmaxImage, int> _indexes;
		private int _currentPos;

		public CmaxImageBuffer()
		{
			_inMemory = new CmaxImageInfo[InMemoryCount];
			_indexes = new Dictionary<CmaxImage, int>();
			_currentPos = -1;
		}

		/// <summary>
		/// Drops every record without disposing or saving their images.
		/// </summary>
		public void Flush()
		{
			for (int i = 0; i < InMemoryCount; i++)
			{
				_inMemory[i] = null;
			}

			_indexes.Clear();
			_currentPos = -1;
		}

		public CmaxImageInfo SetImage(CmaxImageInfo imageInfo)
		{
			if (_indexes.ContainsKey(imageInfo.Key))
			{
				throw new Exception("image already in buffer.");
			}

			// Example: after 30 placements _currentPos is 29, so the 31st record goes to slot 0
			// and the first record is returned.
			_currentPos = (_currentPos + 1) % InMemoryCount;
			var unNeeded = _inMemory[_currentPos];

			if (unNeeded != null)
			{
				_indexes.Remove(unNeeded.Key);
			}

			_inMemory[_currentPos] = imageInfo;
			_indexes.Add(imageInfo.Key, _currentPos);

			return unNeeded;
		}

		/// <summary>
		/// A handle already in the ring has its image replaced in place, disposing the old one
		/// unless it is the same object. Nothing is evicted in that case.
		/// </summary>
		public CmaxImageInfo SetImage(CmaxImage key, DrawingImage value)
		{
			if (_indexes.ContainsKey(key))
			{
				var info = _inMemory[_indexes[key]];

				if (info.Image != value)
				{
					info.LoadImage(value, false);
				}

				return null;
			}

			return SetImage(new CmaxImageInfo(key, value));
		}

		/// <summary>
		/// inBuffer tells a missing handle apart from one that is present but has no image.
		/// </summary>
		public DrawingImage GetImage(CmaxImage key, out bool inBuffer)
		{
			inBuffer = true;
			int index;
			if (_indexes.TryGetValue(key, out index))
			{
				if (_inMemory[index].Image == null)
				{
					TryCreateDynamicImage(_inMemory[index]);
				}

				return _inMemory[index].Image;
			}

			inBuffer = false;
			return null;
		}

		public void TryCreateDynamicImage(CmaxImageInfo info)
		{
			if (info.Image != null)
			{
				return;
			}

			var image = info.Key.CreateDynamicImage();
			if (image == null)
			{
				return;
			}

			info.LoadImage(image, false);
		}
	}
}
