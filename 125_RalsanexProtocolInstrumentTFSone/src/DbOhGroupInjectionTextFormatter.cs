using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Text formatter of the section overhead group injection: the object fields under "Parent".
    /// </summary>
    public class DbOhGroupInjectionTextFormatter : IDbObjectTextFormatter<DbOhGroupInjection>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbOhGroupInjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbOhGroupInjection();
        }

        DbOhGroupInjection IDbObjectFormatter<DbOhGroupInjection>.CreateDbObject()
        {
            return new DbOhGroupInjection();
        }

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbOhGroupInjection();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo childInfo;
            if (!(obj is DbOhGroupInjection))
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOhGroupInjection", obj.GetType())));
            if (reader.FindSerializer("Parent", serializerInfo, out childInfo))
                ((IDbTextFormatter)new DbObjectTextFormatter(m_primitiveFormatterFactory)).Deserialize(obj, reader, childInfo, serializationConfiguration, polymorphicFormatter);
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            if (!(obj is DbOhGroupInjection))
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOhGroupInjection", obj.GetType())));
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        public uint Version
        {
            get { return 1; }
        }
    }
}
