/*
 * Contract for a plugin whose setup runs through a single Load call.
 */
namespace Ralsanex.Kernos.UI.Framework
{
    public interface IPlugin
    {
        void Load();
    }
}
