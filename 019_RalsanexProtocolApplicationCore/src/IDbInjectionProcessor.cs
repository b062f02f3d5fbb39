using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Database processor responsible for configuring and controlling the
    /// error/alarm injection infrastructure.
    /// </summary>
    /// <remarks>
    /// Each instrument that may perform a test must provide a database
    /// object implementation for this interface.
    /// </remarks>
    public interface IDbInjectionProcessor : IDbObjectProcessor
    {
        /// <summary>
        /// Update the status to Valid after being ready to inject
        /// </summary>
        void RefreshStates();

        /// <summary>
        /// Starts the simulated error injection.
        /// </summary>
        void StartInjection(GlobalInjectionType type, GlobalInjectionMode mode);

        /// <summary>
        /// Stops the simulated error injection.
        /// </summary>
        void StopInjection();
    }
}
