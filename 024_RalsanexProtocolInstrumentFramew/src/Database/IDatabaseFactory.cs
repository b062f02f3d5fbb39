/*
 * Declares an internal factory for database services. It builds commanders that wrap a COM
 * commander, and managers built from a COM serialized object provider or, for reporting, from a
 * formatter alone. It also builds object IDs from a global context, in-test context and object
 * name, plus polymorphic formatters and COM serialization configurations that do or do not include
 * states.
 */
namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    using Ralsanex.Protocol.Instrument.Def.Interop;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    internal interface IDatabaseFactory
    {
        IDbCommander CreateDbCommander(IComDbCommander dbCommander);
        IDbManager CreateDbManager(IComSerializedDbObjectProvider serializedObjectProvider, IPolymorphicFormatter polymorphicFormatter);
        IDbManager CreateDbManagerForReporting(IPolymorphicFormatter polymorphicFormatter);

        DbObjectID CreateDbObjectID(string globalContext, string inTestContext, string objectName);

        IPolymorphicFormatter CreatePolymorphicFormatterService();
        
        ComSerializationConfiguration CreateComSerializationConfiguration(bool isStatesIncluded);
    }
}
