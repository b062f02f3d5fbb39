using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// The Alarm Status Model Provider
    /// </summary>
    public interface IAlarmIndicatorModelProvider : IModelProvider
    {
        /// <summary>
        /// Gets the global alarm error id
        /// </summary>
        IModelID GlobalAlarmErrorStatisticID { get; }
        /// <summary>
        /// Accessor for the application globalization processor
        /// </summary>
        IDbApplicationGlobalizationProcessor ApplicationGlobalizationProcessor { get; }
    }
}
