/*
 * Pairs a database object with its attributes, and declares a DeepCopy from another attributed
 * object using a serialization configuration and a polymorphic formatter.
 */
namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    public interface IAttributedDbObject
    {
        IDbObject Object { get; }
        IDbObjectAttributes Attributes { get; }

        void DeepCopy(IAttributedDbObject attributedSourceObject, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter);
    }
}
