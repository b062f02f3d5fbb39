/*
 * Wraps a caller-supplied map of artifact names to file bytes and offers two views of it: the
 * first entry whose key contains ".xml" as the summary, and every entry with a ".png" extension as
 * an image. The map is stored by reference, so Dispose empties the caller's own dictionary as
 * well.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Linq;

namespace Ralsanex.Report.Module.Common.Providers
{
	public class ArtifactsProvider : IDisposable
	{
		private Dictionary<string, byte[]> artifacts;

		private bool disposed;

		public ArtifactsProvider(Dictionary<string, byte[]> artifacts)
		{
			this.artifacts = artifacts;
		}

		public byte[] GetSummary()
		{
			try
			{
				// Matching is a substring test, so "report.xml.bak" also counts. With no match,
				// FirstOrDefault yields a default pair whose Value is null. The catch returns null
				// once Dispose has set the map to null.
				var summary =
					this.artifacts.FirstOrDefault(x => x.Key.Contains(".xml"));

				return summary.Value;
			}
			catch
			{
				return null;
			}
		}

		public Dictionary<string, byte[]> GetImages()
		{
			return this.artifacts.Where(
				artifact => IsSupportedFile(artifact.Key))
				.ToDictionary(artifact => artifact.Key, artifact => artifact.Value);
		}

		private static bool IsSupportedFile(string fileName)
		{
			string extension = Path.GetExtension(fileName);
			if (string.IsNullOrEmpty(extension))
			{
				return false;
			}

			// ToLower makes ".PNG" and ".png" match alike; no other image type is accepted.
			return extension.ToLower() == ".png";
		}

		protected virtual void Dispose(bool disposing)
		{
			if (this.disposed)
			{
				return;
			}

			if (disposing)
			{
				if (this.artifacts == null)
				{
					return;
				}

				this.artifacts.Clear();
				this.artifacts = null;
			}

			this.disposed = true;
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
