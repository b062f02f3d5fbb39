/*
 * Converts a DbE4Injection to and from named text sections. Serialize wraps the base injection
 * data under "Parent" and each field under its own name, enclosing each in a header, which carries
 * the sub-formatter's Version, and a matching footer. Deserialize searches for each of these names
 * and processes only the sections it finds. A missing section therefore leaves that member as it
 * was, instead of causing an error. The names written and the names searched for must match
 * exactly.
 */
using System;

using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetect.TFLandslideTypes.Interop;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.Framework;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbE4InjectionTextFormatter : IDbObjectTextFormatter<DbE4Injection>
    {
        /// <summary>
        /// Supplies the enum and byte text formatters and is passed on to every wrapper formatter.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbE4InjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        /// <summary>
        /// Reports layout version 1 for this formatter, in the same way this class records its base
        /// and field formatters' versions in the headers it writes.
        /// </summary>
        public uint Version { get { return 1; } }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbE4Injection();
        }

        DbE4Injection IDbObjectFormatter<DbE4Injection>.CreateDbObject()
        {
            return new DbE4Injection();
        }

        /// <summary>
        /// Neither the reader nor the section info is used, so all parsing happens in Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbE4Injection();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Rejects any object that is not a DbE4Injection before any section is looked up.
            DbE4Injection dbObj = obj as DbE4Injection;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbE4Injection", obj.GetType())));
            }

            {
                IDbTextFormatter formatter = new Ralsanex.Protocol.Instrument.Framework.Database.DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);
                AttributeReader.SerializerInfo deserializer;
                // The base injection fields live in the "Parent" section written by Serialize; if
                // that section is absent, they keep their current values.
                if (reader.FindSerializer("Parent", serializerInfo, out deserializer))
                {
                    // The formatter is given the found section's info rather than the outer
                    // serializerInfo, so it reads only within that section.
                    formatter.Deserialize(obj, reader, deserializer, serializationConfiguration, polymorphicFormatter);
                }
            }

            // AlarmType (E4AlarmType)
            {
                var primitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E4AlarmType>();
                IDbTextFormatter formatter = new DbDataValidListTextFormatter<E4AlarmType>(m_primitiveFormatterFactory, primitiveFormatter);
                // The out variable is overwritten by every lookup, so each Deserialize call
                // receives the info of the section that was just found.
                AttributeReader.SerializerInfo deserializer;
                if (reader.FindSerializer("AlarmType", serializerInfo, out deserializer))
                {
                    formatter.Deserialize(dbObj.AlarmType, reader, deserializer, serializationConfiguration, polymorphicFormatter);
                }
            }

            // ManualErrorType (E4ErrorType), AutomatedErrorType (E4ErrorType)
            {
                var primitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E4ErrorType>();
                IDbTextFormatter formatter = new DbDataValidListTextFormatter<E4ErrorType>(m_primitiveFormatterFactory, primitiveFormatter);
                AttributeReader.SerializerInfo deserializer;
                // The two error-type fields share one formatter but are looked up separately, so
                // either one can be missing without affecting the other.
                if (reader.FindSerializer("ManualErrorType", serializerInfo, out deserializer))
                {
                    formatter.Deserialize(dbObj.ManualErrorType, reader, deserializer, serializationConfiguration, polymorphicFormatter);
                }
                if (reader.FindSerializer("AutomatedErrorType", serializerInfo, out deserializer))
                {
                    formatter.Deserialize(dbObj.AutomatedErrorType, reader, deserializer, serializationConfiguration, polymorphicFormatter);
                }
            }

            // SpareBitG751 (byte), SpareBitG751Mask (byte)
            {
                var primitiveFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
                // The spare bit and its mask use a range wrapper around a byte text formatter,
                // matching the formatter used for them in Serialize.
                IDbTextFormatter formatter = new DbDataValidRangeTextFormatter<byte>(m_primitiveFormatterFactory, primitiveFormatter);
                AttributeReader.SerializerInfo deserializer;
                if (reader.FindSerializer("SpareBitG751", serializerInfo, out deserializer))
                {
                    formatter.Deserialize(dbObj.SpareBitG751, reader, deserializer, serializationConfiguration, polymorphicFormatter);
                }
                // The mask is read from its own section, so an input with only "SpareBitG751"
                // leaves SpareBitG751Mask unchanged.
                if (reader.FindSerializer("SpareBitG751Mask", serializerInfo, out deserializer))
                {
                    formatter.Deserialize(dbObj.SpareBitG751Mask, reader, deserializer, serializationConfiguration, polymorphicFormatter);
                }
            }

        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbE4Injection dbObj = obj as DbE4Injection;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbE4Injection", obj.GetType())));
            }

            {
                IDbTextFormatter formatter = new Ralsanex.Protocol.Instrument.Framework.Database.DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);
                // The section name here must be the same string Deserialize searches for. Renaming
                // only one side makes that data be skipped on load without any error.
                writer.AddSerializerHeader("Parent", formatter.Version);
                formatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
                // Every header needs this matching footer to close the section before the next
                // header opens.
                writer.AddSerializerFooter();
            }

            // AlarmType (E4AlarmType)
            {
                var primitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E4AlarmType>();
                IDbTextFormatter formatter = new DbDataValidListTextFormatter<E4AlarmType>(m_primitiveFormatterFactory, primitiveFormatter);
                // The header records the list formatter's version, not this class's Version.
                writer.AddSerializerHeader("AlarmType", formatter.Version);
                formatter.Serialize(dbObj.AlarmType, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();
            }

            // ManualErrorType (E4ErrorType), AutomatedErrorType (E4ErrorType)
            {
                var primitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E4ErrorType>();
                IDbTextFormatter formatter = new DbDataValidListTextFormatter<E4ErrorType>(m_primitiveFormatterFactory, primitiveFormatter);
                // Each field gets its own header and footer pair even though both fields share a
                // formatter, so Deserialize can find them independently by name.
                writer.AddSerializerHeader("ManualErrorType", formatter.Version);
                formatter.Serialize(dbObj.ManualErrorType, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();
                writer.AddSerializerHeader("AutomatedErrorType", formatter.Version);
                formatter.Serialize(dbObj.AutomatedErrorType, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();
            }

            // SpareBitG751 (byte), SpareBitG751Mask (byte)
            {
                var primitiveFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
                IDbTextFormatter formatter = new DbDataValidRangeTextFormatter<byte>(m_primitiveFormatterFactory, primitiveFormatter);
                writer.AddSerializerHeader("SpareBitG751", formatter.Version);
                formatter.Serialize(dbObj.SpareBitG751, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();
                // The mask is written with the same byte formatter as SpareBitG751 but in its own
                // section, which is what the separate mask lookup in Deserialize needs.
                writer.AddSerializerHeader("SpareBitG751Mask", formatter.Version);
                formatter.Serialize(dbObj.SpareBitG751Mask, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();
            }

        }

    }

}
