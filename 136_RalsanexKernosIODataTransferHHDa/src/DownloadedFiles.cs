using System;
using System.Collections;

namespace Ralsanex.Kernos.IO.DataTransfer.HHDataTransfer
{
	/// <summary>
	/// The files downloaded from the hand-held unit: their names and the dates of their download,
	/// kept as parallel lists.
	/// </summary>
	public class DownloadedFiles
	{
		private ArrayList fileNames = new ArrayList();
		private ArrayList fileDates = new ArrayList();

		public DownloadedFiles()
		{
		}

		/// <summary>
		/// Without dates (settings of minor version 0), each file gets DateTime.MinValue.
		/// </summary>
		public DownloadedFiles(string[] fileNames, DateTime[] fileDates)
		{
			for (int i = 0; i < fileNames.Length; i++)
			{
				this.fileNames.Add(fileNames[i]);
				this.fileDates.Add(fileDates == null ? DateTime.MinValue : fileDates[i]);
			}
		}

		public string[] GetFileNamesList()
		{
			return (string[]) fileNames.ToArray(typeof(string));
		}

		public DateTime[] GetFileDatesList()
		{
			return (DateTime[]) fileDates.ToArray(typeof(DateTime));
		}
	}
}
