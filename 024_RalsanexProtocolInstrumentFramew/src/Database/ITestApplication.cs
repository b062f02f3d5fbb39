/*
 * Declares a test application: adding and removing its objects from the indexer, name, instance
 * number and direction. It also covers a position update and CreateProxy for a reference-type
 * target.
 */
namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    using FrameworkTypes.TestSetup;
    using FrameworkTypes.BaseApplication;

    public interface ITestApplication
    {
        void AddObjectsToIndexer();
        void RemoveObjectsFromIndexer();
        string Name { get; }
        int Instance {get;}
        T CreateProxy<T>(T targetObject) where T : class;
        TransmissionDirection Direction { get; }
        void UpdatePosition(PositionContainer positionContainer);
    }
}
