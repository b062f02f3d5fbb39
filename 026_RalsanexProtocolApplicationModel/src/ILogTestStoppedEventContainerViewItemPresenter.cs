using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Logger row presenter of a test stopped event.
    /// </summary>
    public interface ILogTestStoppedEventContainerViewItemPresenter : ILogEventContainerViewItemPresenter<ILogTestStoppedEventContainer>
    {
    }
}
