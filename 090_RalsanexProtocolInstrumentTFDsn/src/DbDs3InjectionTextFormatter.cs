/*
 * Converts a DbDs3Injection to and from the attribute-based text form as named sections. Serialize
 * writes four sections in a fixed order: "Parent" holds the base injection fields, written by
 * DbBaseInjectionTextFormatter on the same object. "AlarmType" holds a valid-list of Ds3AlarmType,
 * and "ManualErrorType" and "AutomatedErrorType" each hold a valid-list of Ds3ErrorType.
 * Deserialize looks up each section by name and fills the matching part of an already created
 * object, skipping any section it cannot find. Every nested formatter is built on each call from
 * the primitive formatter factory given at construction, which is the only state the class keeps.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbDs3InjectionTextFormatter : IDbObjectTextFormatter<DbDs3Injection>
    {
        /// <summary>
        /// The only state the class keeps; each Serialize and Deserialize call builds its enum and
        /// list formatters from it.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbDs3InjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // A null factory is rejected here, so the serialize methods never need to check it.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            this.m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter<DbDs3Injection> Members

        /// <summary>
        /// Both CreateDbObject overloads return a new, empty DbDs3Injection, one through the
        /// non-generic interface and one through the typed interface.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbDs3Injection();
        }

        DbDs3Injection IDbObjectFormatter<DbDs3Injection>.CreateDbObject()
        {
            return new DbDs3Injection();
        }

        #endregion

        #region IDbTextFormatter Members

        /// <summary>
        /// The reader and serializer info are ignored; the empty object returned here gets its
        /// values only when Deserialize is called on it.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbDs3Injection();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbDs3Injection injection = obj as DbDs3Injection;
            // Any object that is not a DbDs3Injection is rejected with InvalidCastException before
            // any section is read.
            if(null == injection)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbDs3Injection", obj.GetType())));
            }

            // One out variable is reused for every lookup, so each FindSerializer call overwrites
            // the position found by the one before.
            AttributeReader.SerializerInfo innerSerializerInfo;

            //Deserialize baseInjection
            IDbTextFormatter baseInjectionFormatter = new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);
            // The base formatter reads into the same object, so the inherited injection fields are
            // set before the DS3-specific ones.
            if (reader.FindSerializer("Parent", serializerInfo, out innerSerializerInfo))
            {
                baseInjectionFormatter.Deserialize(obj, reader, innerSerializerInfo,
                    serializationConfiguration, polymorphicFormatter);
            }

            //Deserialize AlarmType
            IPrimitiveTextFormatter<Ds3AlarmType> alarmTypeFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds3AlarmType>();
            IDbTextFormatter alarmFormatter = new DbDataValidListTextFormatter<Ds3AlarmType>(
                m_primitiveFormatterFactory, alarmTypeFormatter);
            if (reader.FindSerializer("AlarmType", serializerInfo, out innerSerializerInfo))
            {
                // The list already held by the injection is passed in and filled in place; the
                // property itself is never reassigned.
                alarmFormatter.Deserialize(injection.AlarmType, reader, innerSerializerInfo,
                    serializationConfiguration, polymorphicFormatter);
            }

            //Deserialize ManualErrorType / AutomatedErrorType

            IPrimitiveTextFormatter<Ds3ErrorType> ds3ErrorTypeFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds3ErrorType>();
            // Both error-type sections share one list formatter because they have the same element
            // type.
            IDbTextFormatter ds3ErrorTypeListFormatter = new DbDataValidListTextFormatter<Ds3ErrorType>(
                m_primitiveFormatterFactory, ds3ErrorTypeFormatter);
            if (reader.FindSerializer("ManualErrorType", serializerInfo, out innerSerializerInfo))
            {
                ds3ErrorTypeListFormatter.Deserialize(injection.ManualErrorType, reader, innerSerializerInfo,
                    serializationConfiguration, polymorphicFormatter);
            }
            // Each section is optional on read, so data that lacks the AutomatedErrorType section
            // still loads and leaves that list as the new object created it.
            if (reader.FindSerializer("AutomatedErrorType", serializerInfo, out innerSerializerInfo))
            {
                ds3ErrorTypeListFormatter.Deserialize(injection.AutomatedErrorType, reader, innerSerializerInfo,
                    serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbDs3Injection injection = obj as DbDs3Injection;
            if (null == injection)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbDs3Injection", obj.GetType())));
            }

            //Serialize baseInjection
            IDbTextFormatter baseInjectionFormatter = new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);
            // Each header records the nested formatter's Version. The matching footer closes the
            // section after the nested Serialize, so the section holds exactly what that formatter
            // wrote.
            writer.AddSerializerHeader("Parent", baseInjectionFormatter.Version);
            baseInjectionFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            //Serialize AlarmType
            IPrimitiveTextFormatter<Ds3AlarmType> alarmTypeFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds3AlarmType>();
            IDbTextFormatter alarmFormatter = new DbDataValidListTextFormatter<Ds3AlarmType>(
                m_primitiveFormatterFactory, alarmTypeFormatter);
            // The section names written here must match the names Deserialize searches for, or the
            // section is skipped when the data is read back.
            writer.AddSerializerHeader("AlarmType", alarmFormatter.Version);
            alarmFormatter.Serialize(injection.AlarmType, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            //Serialize ManualErrorType / AutomatedErrorType

            IPrimitiveTextFormatter<Ds3ErrorType> ds3ErrorTypeFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds3ErrorType>();
            IDbTextFormatter ds3ErrorTypeListFormatter = new DbDataValidListTextFormatter<Ds3ErrorType>(
                m_primitiveFormatterFactory, ds3ErrorTypeFormatter);
            writer.AddSerializerHeader("ManualErrorType", ds3ErrorTypeListFormatter.Version);
            ds3ErrorTypeListFormatter.Serialize(injection.ManualErrorType, writer,
                serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Both error-type lists are always written, even though Deserialize accepts either one
            // being absent.
            writer.AddSerializerHeader("AutomatedErrorType", ds3ErrorTypeListFormatter.Version);
            ds3ErrorTypeListFormatter.Serialize(injection.AutomatedErrorType, writer,
                serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// The version of this object's own text layout, which an enclosing formatter can place in
        /// its section header, as this class does for its nested formatters.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        #endregion
    }
}
