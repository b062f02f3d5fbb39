using System;
using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.HostApplication.FileOperations
{
    /// <summary>
    /// The files a file open added to the repository.
    /// </summary>
    internal sealed class FileAddedEventArgs : EventArgs
    {
        internal FileAddedEventArgs(List<ITestFile> newlyAddedFiles)
        {
            NewlyAddedFiles = newlyAddedFiles;
        }

        internal List<ITestFile> NewlyAddedFiles { get; }
    }
}
