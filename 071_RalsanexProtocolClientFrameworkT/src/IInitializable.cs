/*
 * Declares a paired contract to initialize an object and later undo that initialization.
 */
namespace Ralsanex.Protocol.Client.Framework.Types
{
    public interface IInitializable
    {
        void Initialize();
        void Uninitialize();
    }
}
