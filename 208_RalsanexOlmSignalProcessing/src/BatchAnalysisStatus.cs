namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Status of batch trace analysis. Unknown is 0, which makes it the default value.
    /// </summary>
    public enum BatchAnalysisStatus
    {
        /// <summary>
        /// Value when status cannot be determined 
        /// </summary>
        Unknown=0,

         /// <summary>
        /// This gets set we have recorded at least one trace that was not processed  - batchnumber is not NULL and some trace batch numbers are less than BatchNumber
        /// </summary>
        Ready=1,
        /// <summary>
        /// This is set when we have recorded all traces - we have recorded final analysis trace
        /// </summary>
        InProgress=2
    }
}
