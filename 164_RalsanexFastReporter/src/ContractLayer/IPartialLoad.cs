/*
 * A test file whose raw data can be loaded or removed on demand. It also supports removing Bdr
 * data, locking and unlocking the file, and reports whether raw data is loaded and whether the
 * file contains any.
 */
using System;

namespace Ralsanex.FastReporter.ContractLayer
{
    public interface IPartialLoad : ITestFile
    {
        void LoadRawData(Boolean status);
        void RemoveRawData();

        void RemoveBdrData(Boolean status);

        void FileLock();
        void FileUnlock();

        Boolean IsRawDataAvailable { get; }

        Boolean IsRawDataPresentInFile { get; }
    }
}
