/*
 * Declares an upload outcome: a result info array, an exception slot and a read-only
 * IsFileUploaded flag.
 */
using System;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public interface IUploadResult
    {
        ResultInfo[] Result { get; set; }

        bool IsFileUploaded { get;}

        Exception Exception { get; set;}
    }
}
