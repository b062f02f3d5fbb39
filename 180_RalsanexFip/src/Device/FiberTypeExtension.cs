using System;
using Ralsanex.Fip.Models;

namespace Ralsanex.Fip.Device
{
    /// <summary>
    /// The static extensions of <see cref="FiberType"/>.
    /// </summary>
    public static class FiberTypeExtension
    {
        /// <summary>
        /// Get the <see cref="ConnectorType"/> by the fiber type.
        /// </summary>
        /// <param name="fiberType">The fiber type</param>
        /// <returns>The ConnectorType of the fiber</returns>
        /// <exception cref="NotImplementedException">The fiber type does not implemented.</exception>
        public static ConnectorType GetConnectorType(this FiberType fiberType)
        {
            // Every fiber type without a case here throws, so a new FiberType value needs a case
            // before this method is called with it.
            switch (fiberType)
            {
                case FiberType.MultipleCore:
                    return ConnectorType.MultipleFiber;

                case FiberType.ThreeCapturesMultipleCore:
                    return ConnectorType.ThreeCapturesMultipleFibers;

                case FiberType.Transceiver:
                    return ConnectorType.FiberStub;

                case FiberType.SingleCore:
                    return ConnectorType.SingleFiber;

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Get the <see cref="FiberType"/> by the connector type.
        /// </summary>
        /// <param name="connectorType">The connector type</param>
        /// <returns>The FiberType of the connector type</returns>
        /// <exception cref="NotImplementedException">The connector type does not implemented.</exception>
        public static FiberType GetFiberType(this ConnectorType connectorType)
        {
            // This mapping is not the exact inverse of GetConnectorType. Both MultiFiberStub and
            // ThreeCapturesMultipleFibers map to ThreeCapturesMultipleCore, so converting
            // MultiFiberStub to a fiber type and back gives ThreeCapturesMultipleFibers.
            switch (connectorType)
            {
                case ConnectorType.MultipleFiber:
                    return FiberType.MultipleCore;

                case ConnectorType.ThreeCapturesMultipleFibers:
                    return FiberType.ThreeCapturesMultipleCore;

                case ConnectorType.FiberStub:
                    return FiberType.Transceiver;

                case ConnectorType.SingleFiber:
                    return FiberType.SingleCore;

                // No fiber type maps back to MultiFiberStub, so this connector type cannot be
                // recovered once it is converted.
                case ConnectorType.MultiFiberStub:
                    return FiberType.ThreeCapturesMultipleCore;

                // Connector types without a case here throw instead of falling back to a default
                // fiber type.
                default:
                    throw new NotImplementedException();
            }
        }
    }
}
