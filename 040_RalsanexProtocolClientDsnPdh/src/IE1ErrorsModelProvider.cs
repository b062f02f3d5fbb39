/*
 * Provides the E1 Rx statistic model ID for errors. It matches IE1AlarmsModelProvider member for
 * member, so only the type tells them apart.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE1ErrorsModelProvider : IModelProvider
    {
        #region Properties - Public

        IModelID E1StatisticRxID { get; }

        #endregion
    }
}
