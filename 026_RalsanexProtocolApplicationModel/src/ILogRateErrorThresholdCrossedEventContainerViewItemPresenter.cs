using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Logger row presenter of a rate threshold crossed event.
    /// </summary>
    public interface ILogRateErrorThresholdCrossedEventContainerViewItemPresenter : ILogEventContainerViewItemPresenter<ILogRateThresholdCrossedEventContainer>
    {
    }
}
