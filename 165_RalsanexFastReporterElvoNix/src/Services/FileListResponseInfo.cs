using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ElvoNix.Services
{
    /// <summary>
    /// The reply of the file-list request: one page of files and the total count across all pages.
    /// </summary>
    public class FileListResponseInfo
    {
        public ResponseInfo Status { get; set; }
        public FileListResponse data { get; set; }
    }

    /// <summary>
    /// One page of the file list.
    /// </summary>
    public class FileListResponse
    {
        public int count { get; set; }
        public List<MeasurementFile> list { get; set; }
    }
}
