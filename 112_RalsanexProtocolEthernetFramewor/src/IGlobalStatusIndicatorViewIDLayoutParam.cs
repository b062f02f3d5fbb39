/*
 * Layout parameters that give the global status indicator the view IDs of the application deck
 * workspace and the alarm indicator page.
 */
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public interface IGlobalStatusIndicatorViewIDLayoutParam : ILayoutParameterProvider
    {
        ViewID ApplicationDeckWorkspaceViewID { get; }
        ViewID AlarmIndicatorPageViewID { get; }
    }
}
