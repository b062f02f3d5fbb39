/*
 * Joins the E1 alarms and E1 errors providers and adds the globalization processor. Both bases
 * declare E1StatisticRxID, and one property on a class satisfies both.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE1AlarmsErrorsModelProvider : IE1AlarmsModelProvider, IE1ErrorsModelProvider
    {
        #region Properties - Public

        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }

        #endregion
    }
}
