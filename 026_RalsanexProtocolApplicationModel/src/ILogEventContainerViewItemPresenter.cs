using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Write-only property: the presenter is handed its container and never gives it back.
    /// </summary>
    public interface ILogEventContainerViewItemPresenter <T> : IViewItemPresenter where T : ILogEventContainer
    {
        T LogEventContainer { set;  }
    }

    /// <summary>
    /// Logger row presenter of any event; its text comes from a value translator.
    /// </summary>
    public interface ILogEventContainerViewItemPresenter : ILogEventContainerViewItemPresenter<ILogEventContainer>
    {
    }
}
