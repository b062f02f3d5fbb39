/*
 * Gives the reset toolbar item both the test injection model and the test statistic model.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface IResetToolBarItemModelProvider : IModelProvider
    {
        ITestInjection TestInjectionModel { get; }
        ITestStatistic TestStatisticModel { get; }

    }
}
