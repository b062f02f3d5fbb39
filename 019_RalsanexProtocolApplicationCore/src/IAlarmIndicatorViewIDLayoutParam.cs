using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Application.Core
{
  /// <summary>
  /// Contract to the Layout param for the AlarmIndicatorViewIDUILayout
  /// </summary>
    public interface IAlarmIndicatorViewIDLayoutParam : IAlarmIndicatorPageViewIDLayoutParam
    {
        /// <summary>
        /// Gets the view id for scenario deck.
        /// </summary>
        ViewID ScenarioDeckViewID { get; }
    }
}
