/*
 * Activates a given shared UI layout; Deactivate takes no argument.
 */
namespace Ralsanex.Protocol.Application.Core
{
    public interface ISharedUILayoutActivator
    {
        void Activate(ISharedUILayout sharedUILayout);



        void Deactivate();
    }
}
