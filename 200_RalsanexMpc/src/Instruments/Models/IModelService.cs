/*
 * One factory for every model type, which also issues new OltsKey strings.
 */
namespace Ralsanex.Mpc.Instruments.Models
{
    public interface IModelService : IDeviceFactory, IMeasureFactory, IRefPowerFactory, ITestCfgFactory, IAppSettingFactory
    {
        string CreateNewOltsKey();
    }
}
