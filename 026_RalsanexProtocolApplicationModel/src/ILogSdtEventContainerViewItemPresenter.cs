using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Logger row presenter of an SDT event.
    /// </summary>
    public interface ILogSdtEventContainerViewItemPresenter : ILogEventContainerViewItemPresenter<ILogSdtEventContainer>
    {
    }
}
