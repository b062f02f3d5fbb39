using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Logger row presenter of a power failure event.
    /// </summary>
    public interface ILogPowerFailureEventContainerViewItemPresenter : ILogEventContainerViewItemPresenter<ILogPowerFailureEventContainer>
    {
    }
}
