/*
 * Wraps the PpmDataFile reader and writer as an IOpticalFileFactory. SetUri or SetFilePath stores
 * the location as a Uri, and it must be set before CreateOpticalFile or SaveOpticalFile use its
 * LocalPath.
 */
using System;
using Ralsanex.PPM350C.DataStorageReader;
using System.Diagnostics.Contracts;
using Ralsanex.Umm;

namespace Ralsanex.Umm.Factory.Loader
{
	class PpmLoader : IOpticalFileFactory
	{
		private Uri uri;

		void IOpticalFileFactory.SetUri(Uri pUri)
		{
			uri = pUri;
		}

		void IOpticalFileFactory.SetFilePath(string pFilePath)
		{
			uri = new Uri("file://" + pFilePath);
		}

		IOpticalFile IOpticalFileFactory.CreateOpticalFile()
		{
			var loader = new PpmDataFile();
			var results = loader.LoadData(uri.LocalPath);
			return results;
		}

		bool IOpticalFileFactory.SaveOpticalFile(IOpticalFile pFile)
		{
			if (pFile == null) {
				throw new ArgumentNullException("pFile");
			}
			var service = new PpmDataFile();
			// The file is passed on with an `as` cast to Results, so a file of any other type
			// reaches Save as null.
			service.Save(uri.LocalPath, pFile as Results);
			return true;
		}
	}
}
