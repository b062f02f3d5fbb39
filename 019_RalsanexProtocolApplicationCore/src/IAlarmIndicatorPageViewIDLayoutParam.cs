using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Contract to the Layout param for the AlarmIndicatorPageViewIDUILayout
    /// </summary>
    public interface IAlarmIndicatorPageViewIDLayoutParam : ILayoutParameterProvider
    {
        /// <summary>
        /// Gets View ID of the Alarm Indicator View
        /// </summary>
        ViewID AlarmIndicatorViewID { get; }
        /// <summary>
        /// Gets Is Global Alarm Full Page Shown
        /// </summary>
        bool IsGlobalAlarmFullPageShown { get; }
    }
}
