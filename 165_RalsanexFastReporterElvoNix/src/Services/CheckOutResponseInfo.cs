using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ElvoNix.Services
{
    /// <summary>
    /// The data of a check-out or download reply: the address of the file (a zip when several files were asked for)
    /// and the answer for each test instance.
    /// </summary>
    public class CheckOutResponseInfo
    {
        public string fileurl { get; set; }
        public List<FileResponse> status { get; set; }
    }
}
