using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Logger row presenter of a test started event.
    /// </summary>
    public interface ILogTestStartedEventContainerViewItemPresenter : ILogEventContainerViewItemPresenter<ILogTestStartedEventContainer>
    {
    }
}
