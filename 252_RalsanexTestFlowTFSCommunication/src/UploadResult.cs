/*
 * Settable implementation of IUploadResult; TMResultFileUploadOperation.Upload sets only
 * IsFileUploaded and leaves Result and Exception null.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using System;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class UploadResult : IUploadResult
    {
        public ResultInfo[] Result { get; set; }

        public bool IsFileUploaded { get; set; }

        public Exception Exception { get; set; }

    }
}
