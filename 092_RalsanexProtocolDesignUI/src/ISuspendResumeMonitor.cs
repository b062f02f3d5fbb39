namespace Ralsanex.Protocol.Design.UI
{
    /// <summary>
    /// Watches the platform's sleep and wake for the instrument of the connected instrument manager.
    /// </summary>
    public interface ISuspendResumeMonitor
    {
        void ConnectModel(IProtocolInstrumentManager instrumentManager);

        void DisconnectModel();
    }
}
