namespace Ralsanex.TestFlow.JobManager.Client
{
    using System.Collections.Generic;

    /// <summary>
    /// The registered clients kept on disk, one per account.
    /// </summary>
    internal sealed class DcrResponses
    {
        public List<DcrResponse> DcrResponseList { get; set; } = new List<DcrResponse>();
    }
}
