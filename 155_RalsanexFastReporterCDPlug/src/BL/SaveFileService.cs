/*
 * Implements ISaveFile, where only SaveFile does work: it returns whatever
 * CdPmdFileOperations.SaveFile reports. SaveFileAs returns true without doing anything, the export
 * and job-file saves return false, and the remove and save hooks are empty.
 */
using System.Collections.Generic;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.CdPmd;
namespace Ralsanex.FastReporter.CdPlug.BL
{
	internal sealed class SaveFileService : ISaveFile
	{
		public bool ExportFileAs(List<ITestFile> testFiles)
		{
			return false;
		}

		public bool SaveFile(ITestFile testFile)
		{
			return CdPmdFileOperations.SaveFile(testFile);
		}

		public bool SaveFileAs(List<ITestFile> fileList)
		{
			return true;
		}

		public bool SaveJobFileAs(ITestFile testFile, SaveOptions saveOptions)
		{
			return false;
		}

		public bool SaveJobFileAs(IMeasurement measurement, string targetPath, string fileName)
		{
			return false;
		}

		public void PerformOnFileRemove(ITestFile testFile)
		{
		}

		public void PerformOnFileRemove(List<ITestFile> testFiles)
		{
		}

		public void PerformOnSave()
		{
		}
	}
}
