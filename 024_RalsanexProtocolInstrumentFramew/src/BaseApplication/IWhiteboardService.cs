/*
 * Declares a store of whiteboard containers keyed by IWhiteboardKey, with store, retrieve and key
 * check.
 */
namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public interface IWhiteboardService
    {
        void StoreContainer(IWhiteboardKey key, IWhiteboardContainer container);

        IWhiteboardContainer RetrieveContainer(IWhiteboardKey key);

        bool ContainsKey(IWhiteboardKey key);
    }
}
