/*
 * E1 alarm view with six appendage items, one for each of LOF, AIS, RAI, LOMF, TS16 AIS and RAI
 * MF. The E1 errors view keeps its errors in separate items of the same type.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE1AlarmsView : IApplicationViewContent
    {
        #region Properties - Public

        IAlarmErrorAppendageViewItem LofAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem AisAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem RaiAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem LomfAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem Ts16AisAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem RaiMfAlarmViewItem { get; }

        #endregion
    }
}
