/*
 * A named string setting with a stored ID, and a factory that builds a new one from a name and a
 * value.
 */
namespace Ralsanex.Mpc.Instruments.Models
{
    public interface IAppSetting
    {
        int ID { get; }
        string Name { get; set; }
        string Value { get; set; }
    }
    public interface IAppSettingFactory
    {
        IAppSetting CreateAppSetting(string name, string value);
    }
}
