/*
 * Carries the port that a dual-port through-mode status indicator is laid out for. The dual-port
 * presenters read PortID to choose the port label and that port's statistic models.
 */
namespace Ralsanex.Protocol.A300.Ethernet
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.ModelViewPresenter;
    using Ralsanex.Protocol.Instrument.Interop;

    #region ThroughModeDatacomDualPortLayoutParam
    internal class ThroughModeDatacomDualPortLayoutParam :
        IThroughModeDatacomDualPortLayoutParam,
        ILayoutParameterProvider
    {
        public ThroughModeDatacomDualPortLayoutParam(EPortId portID)
        {
            Guard.ThrowIfParamNull(portID, "portID");
            // The port is set only here, so it stays fixed for the object's lifetime.
            PortID = portID;
        }

        public EPortId PortID
        {
            get; private set;
        }
    }
    #endregion // ThroughModeDatacomDualPortLayoutParam
}
