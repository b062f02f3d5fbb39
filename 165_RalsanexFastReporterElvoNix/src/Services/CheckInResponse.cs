/*
 * Data shapes for a check-in reply: an overall status plus a data block whose list holds one entry
 * per file, each with its own Code and Text result.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Ralsanex.FastReporter.ElvoNix.Services;

namespace Ralsanex.FastReporter.ElvoNix.Services { 
    public class FileResponse
    {
        public string file_name { get; set; }
        public string TestInstanceID { get; set; }
        public string Code { get; set; }
        public string Text { get; set; }
    }
    public class CheckInResponseInfo
    {
        public int count { get; set; }
        public List<FileResponse> list { get; set; }
    }

    public class CheckInResponse
    {
        public ResponseInfo status { get; set; }
        public CheckInResponseInfo data { get; set; }
    }
}
