/*
 * Declares a container that can be refreshed from another container, and a typed variant that
 * stores one T per int instance number and reports its instance count.
 */
namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public interface IWhiteboardContainer
    {
        void UpdateContainer(IWhiteboardContainer container);
    }

    public interface IWhiteboardContainer<T> : IWhiteboardContainer
    {
        void SetContainedDataForInstance(int instanceNumber, T containedData);

        T RetrieveContainedDataForInstance(int instanceNumber);

        int GetNumberOfInstance();
    }
}
