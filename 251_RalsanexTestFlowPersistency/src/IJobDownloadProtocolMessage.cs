using Ralsanex.TestFlow.JobManager.Definitions;


namespace Ralsanex.TestFlow.Persistency
{
    /// <summary>
    /// Adds read-only job and test offsets, which may be null.
    /// </summary>
    public interface IJobDownloadProtocolMessage :IProtocolInformation
    {
        //exposing the offsetId as a public property
        long? JobOffset { get;}

        //exposing the offsetId as a public property
        long? TestOffset { get;}
    }
}
