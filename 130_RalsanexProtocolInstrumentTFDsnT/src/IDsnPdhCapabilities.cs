/*
 * Dsn/Pdh capability flags exposed as plain booleans on top of ICapabilities. IsDualRxAllowed is
 * the only member that takes input.
 */
using Ralsanex.Protocol.Capability.FrameworkTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDsnPdhCapabilities : ICapabilities
    {
        #region Properties

        bool DsnPdhFeatureEnabled { get; }

        bool DsnEnabled { get; }

        bool PdhEnabled { get; }

        bool G747Enabled { get; }

        bool Ds1FdlEnabled { get; }

        bool Ds3FeacEnabled { get; }

        bool DualRxEnabled { get; }

        bool NiCsuEmulationEnabled { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Unlike the fixed flags, the answer depends on the DsnPdhMapping passed in, so it must be
        /// checked for each mapping.
        /// </summary>
        bool IsDualRxAllowed(DsnPdhMapping mapping);

        bool IsEuropeanStandardEnabled { get; }

        bool IsInternationalStandardEnabled { get; }

        #endregion Methods
    }
}
