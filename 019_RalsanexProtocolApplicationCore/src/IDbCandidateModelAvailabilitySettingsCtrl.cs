using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// This interface represents the ctrl database part dedicated to handle candidate model availability settings.
    /// </summary>
    public interface IDbCandidateModelAvailabilitySettingsCtrl : IDbObjectController, IDbObjectProcessor
    {
        /// <summary>
        /// Set the current availability of candidate model.
        /// </summary>
        bool CandidateModelAvailability { set; }
    }
}
