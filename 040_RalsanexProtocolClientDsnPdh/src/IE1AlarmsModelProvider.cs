/*
 * Provides only the E1 Rx statistic model ID for alarms. IE1ErrorsModelProvider declares the same
 * member, so one implementation covers both.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE1AlarmsModelProvider : IModelProvider
    {
        #region Properties - Public

        IModelID E1StatisticRxID { get; }

        #endregion
    }
}
