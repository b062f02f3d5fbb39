/*
 * Declares a contract to switch an object on and off and report whether it is on.
 */
namespace Ralsanex.Protocol.Client.Framework.Types
{
    public interface IActivable
    {
        void Activate();
        void Deactivate();
        bool IsActivated { get; }
    }
}
