/*
 * Backs evicted images with a temporary file. Each record's bytes are written at an offset in the
 * file and read back into a new DrawingImage on demand. A record enters the dictionary when it is
 * first unloaded, and file access runs under a lock. Dispose writes back changed images, closes
 * the reader, writer and file, and deletes the file.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Ralsanex.Fip.Images.Streaming
{
	internal class CmaxImageStream : IDisposable
	{
		private readonly Dictionary<CmaxImage, CmaxImageInfo> _imageInfos;
		private readonly object _streamLock;
		private FileStream _stream;
		private BinaryWriter _binaryWriter;
		private BinaryReader _binaryReader;
		private string _tempFilePath;

		public CmaxImageStream()
		{
			_imageInfos = new Dictionary<CmaxImage, CmaxImageInfo>();
			_streamLock = new object();
			_tempFilePath = Path.Combine(Path.GetTempPath(), string.Format("{0}.{1}", Guid.NewGuid(), "tmp"));
			_stream = new FileStream(_tempFilePath, FileMode.Create, FileAccess.ReadWrite);
			_binaryWriter = new BinaryWriter(_stream);
			_binaryReader = new BinaryReader(_stream);
		}

		/// <summary>
		/// Returns null for handles never unloaded here; otherwise it reloads the image from disk
		/// if it is not in memory.
		/// </summary>
		public CmaxImageInfo LoadInfo(CmaxImage key)
		{
			if (!_imageInfos.ContainsKey(key))
			{
				return null;
			}

			var info = _imageInfos[key];

			if (info.Image == null)
			{
				LoadImage(info);
			}

			return info;
		}

		private void LoadImage(CmaxImageInfo info)
		{
			// Length 0 means no bytes were written, so the image stays null and the caller may
			// rebuild it.
			if (info.Length == 0)
			{
				return;
			}

			byte[] imageBytes;
			lock (_streamLock)
			{
				_stream.Seek(info.Position, SeekOrigin.Begin);
				imageBytes = new byte[info.Length];
				_binaryReader.Read(imageBytes, 0, info.Length);
				_stream.Flush();
			}

			var image = new DrawingImage(imageBytes);
			info.LoadImage(image, true);
		}

		public void Dispose()
		{
			foreach (var kvp in _imageInfos)
			{
				UnloadInfo(kvp.Value);
			}

			_imageInfos.Clear();

			lock (_streamLock)
			{
				if (_binaryWriter != null)
				{
					_binaryWriter.Close();
					_binaryWriter = null;
				}

				if (_binaryReader != null)
				{
					_binaryReader.Close();
					_binaryReader = null;
				}

				if (_stream != null)
				{
					_stream.Close();
					_stream = null;
				}
			}

			if (!string.IsNullOrEmpty(_tempFilePath))
			{
				// A failed delete is ignored so Dispose still completes.
				try
				{
					File.Delete(_tempFilePath);
				}
				catch (Exception)
				{
				}

				_tempFilePath = string.Empty;
			}
		}

		/// <summary>
		/// Saves the record, then disposes its in-memory image. A null record arrives when the ring
		/// evicted nothing.
		/// </summary>
		public void UnloadInfo(CmaxImageInfo info)
		{
			if (info == null)
			{
				return;
			}

			AddImageInfo(info);
			info.Unload();
		}

		/// <summary>
		/// A known record is rewritten only when its image changed since the last save. New bytes
		/// that fit in the old region overwrite it; larger ones are appended and the old region is
		/// left unused. For example, 5000 bytes at 0 followed by 4000 bytes rewrites at 0 with
		/// Length 4000, while 6000 bytes go to the end of the file.
		/// </summary>
		private void AddImageInfo(CmaxImageInfo info)
		{
			if (_imageInfos.ContainsKey(info.Key))
			{
				if (info.Image == null)
				{
					return;
				}

				if (info.Image == info.ImageSaved)
				{
					return;
				}

				info.ImageSaved = info.Image;
				var byteValues = info.Image.GetBytes();

				if (byteValues == null)
				{
					info.Length = 0;
					return;
				}

				lock (_streamLock)
				{
					if (byteValues.Length > info.Length)
					{
						_stream.Seek(0, SeekOrigin.End);
						info.Position = _stream.Position;
					}
					else
					{
						_stream.Seek(info.Position, SeekOrigin.Begin);
					}

					info.Length = byteValues.Length;
					_binaryWriter.Write(byteValues);
					_binaryWriter.Flush();
					_stream.Flush();
				}
			}
			else
			{
				// A new record gets the end-of-file position even without an image, and its Length
				// stays 0.
				lock (_streamLock)
				{
					_stream.Seek(0, SeekOrigin.End);
					info.Position = _stream.Position;
					if (info.Image != null)
					{
						info.ImageSaved = info.Image;
						var byteValues = info.Image.GetBytes();

						if (byteValues != null)
						{
							info.Length = byteValues.Length;
							_binaryWriter.Write(byteValues);
							_binaryWriter.Flush();
							_stream.Flush();
						}
					}
				}

				if (!_imageInfos.ContainsKey(info.Key))
				{
					_imageInfos.Add(info.Key, info);
				}
			}
		}
	}
}
