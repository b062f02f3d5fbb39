using System.IO;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    /// <summary>
    /// A database object with its attributes (id, formatters, position).
    /// </summary>
    public class AttributedDbObject : IAttributedDbObject
    {
        public AttributedDbObject(IDbObject dbObject, IDbObjectAttributes attributes)
        {
            Object = dbObject;
            Attributes = attributes;
        }

        public IDbObject Object { get; private set; }

        public IDbObjectAttributes Attributes { get; private set; }

        /// <summary>
        /// Copies the source object into this one: the source is written with its binary
        /// formatter and read back into this object with this one's, so nothing is shared.
        /// </summary>
        public void DeepCopy(IAttributedDbObject attributedSourceObject, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            using (var stream = new MemoryStream())
            {
                using (var writer = new DbSerializationBinaryWriter(stream))
                {
                    attributedSourceObject.Attributes.DbObjectFormatters.BinaryFormatter.Serialize(attributedSourceObject.Object, writer, serializationConfiguration, polymorphicFormatter);
                    writer.Flush();
                    stream.Position = 0;
                    using (var reader = new DbSerializationBinaryReader(stream))
                    {
                        Attributes.DbObjectFormatters.BinaryFormatter.Deserialize(Object, reader, serializationConfiguration, polymorphicFormatter);
                    }
                }
            }
        }
    }
}
