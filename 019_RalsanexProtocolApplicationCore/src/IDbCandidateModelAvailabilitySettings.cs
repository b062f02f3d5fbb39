using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the interface providing settings related to the availability of candidate mode.
    /// </summary>
    public interface IDbCandidateModelAvailabilitySettings : IDbObject
    {
        /// <summary>
        /// Provides the current availability status of candidate model.
        /// </summary>
        IDbData<bool> CandidateModelAvailability { get; }
    }
}
