using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Logger row presenter of a counter event.
    /// </summary>
    public interface ILogCounterEventContainerViewItemPresenter : ILogEventContainerViewItemPresenter<ILogCounterEventContainer>
    {
    }
}
