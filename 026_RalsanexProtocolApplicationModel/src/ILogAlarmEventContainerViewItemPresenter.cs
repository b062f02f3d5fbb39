using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Logger row presenter of an alarm event.
    /// </summary>
    public interface ILogAlarmEventContainerViewItemPresenter : ILogEventContainerViewItemPresenter<ILogAlarmEventContainer>
    {
    }
}
