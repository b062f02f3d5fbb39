namespace Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes
{
    #region State of Signal Auto Detect

    /// <summary>
    /// Outcome of a detection run. NotDone is zero, so an unset value reads as NotDone; the later
    /// members number on from it, so reordering changes the stored values.
    /// </summary>
    public enum SignalAutoDetectState
    {
        /// <summary>
        /// Signal Auto Detect is not yet done.
        /// </summary>
        NotDone = 0,

        /// <summary>
        /// Signal Auto Detect is in progress.
        /// </summary>
        InProgress,

        /// <summary>
        /// 'Success'.
        /// </summary>
        Success,

        /// <summary>
        /// 'Aborted'.
        /// </summary>
        Aborted,

        /// <summary>
        /// 'Failed'.
        /// </summary>
        Failed,

        /// <summary>
        /// 'Failed Upper layer'.
        /// </summary>
        FailedUpperLayer,

        /// <summary>
        /// 'Failed LOS'.
        /// </summary>
        FailedLos,

        /// <summary>
        /// 'Failed DS-3 OOF'.
        /// </summary>
        FailedDs3Oof,

        /// <summary>
        /// 'Failed DS-3 AIS'.
        /// </summary>
        FailedDs3Ais,

        /// <summary>
        /// 'Failed DS-1 AIS'.
        /// </summary>
        FailedDs1Ais
    }

    #endregion
}
