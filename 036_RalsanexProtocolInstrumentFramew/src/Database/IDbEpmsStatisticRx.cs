using ProtocolDb = Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// Receive-side error performance statistics; each value has a valid range.
    /// </summary>
    public interface IDbEpmsStatisticRx : ProtocolDb.IDbObject
    {
        #region members
        /// <summary>
        /// Counts are ulong, second counters are uint, and ratios are double.
        /// </summary>
        ProtocolDb.IDbDataValidRange<ulong>       Ec         { get; }    //  error count
        ProtocolDb.IDbDataValidRange<uint>        Es         { get; }    //  error second
        ProtocolDb.IDbDataValidRange<uint>        Ses        { get; }    //  severe error second
        ProtocolDb.IDbDataValidRange<uint>        Efs        { get; }    //  error free second
        ProtocolDb.IDbDataValidRange<uint>        As         { get; }    //  available second
        ProtocolDb.IDbDataValidRange<uint>        Uas        { get; }    //  unavailable second
        /// <summary>
        /// A ratio of seconds; for example 6 errored seconds in 600 available seconds gives 0.01.
        /// </summary>
        ProtocolDb.IDbDataValidRange<double>      Esr        { get; }    // errored second ratio
        ProtocolDb.IDbDataValidRange<double>      Sesr       { get; }    // severe errored second ratio
        ProtocolDb.IDbDataValidRange<ulong>       Bbe        { get; }    // background block error
        ProtocolDb.IDbDataValidRange<double>      Bber       { get; }    // background block error ratio
        ProtocolDb.IDbDataValidRange<uint>        Sep        { get; }    // severe error period
        ProtocolDb.IDbDataValidRange<double>      Sepi       { get; }    // severe error periods intensity
        ProtocolDb.IDbDataValidRange<uint>        Dm         { get; }    // degraded minute

        #endregion members

    }
}
