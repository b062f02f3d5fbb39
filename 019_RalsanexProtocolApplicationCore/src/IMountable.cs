/*
 * Mountable component that can report whether it is mounted for a given scenario configuration.
 */
namespace Ralsanex.Protocol.Application.Core
{
    public interface IMountable
    {
        bool IsMounted(IScenarioConfiguration scenarioConfiguration);
        void Mount();
    }
}
