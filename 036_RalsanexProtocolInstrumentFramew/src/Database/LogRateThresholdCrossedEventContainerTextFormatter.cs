/*
 * Converts a LogRateThresholdCrossedEventContainer to and from the attribute-based text form,
 * writing each member as a named, versioned section and reading the sections back by name.
 * Serialize opens a header, lets a formatter write the value and closes the section with a footer.
 * Deserialize looks each name up with FindSerializer and reads only the sections it finds.
 * Inherited members go into a nested "Parent" section handled by LogEventContainerTextFormatter,
 * and the Position member is handled by PositionContainerTextFormatter. Every primitive formatter
 * comes from the factory passed to the constructor.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public class LogRateThresholdCrossedEventContainerTextFormatter : IDbTextFormatter
    {
        /// <summary>
        /// Supplies the double and UTF-8 string formatters, and is passed on to the nested parent
        /// and position formatters so they build theirs from the same factory.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public LogRateThresholdCrossedEventContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // Checks the factory with Guard.ThrowIfParamNull before storing it, because both
            // Serialize and Deserialize call into it.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Ignores the reader and section info and returns a fresh, empty container, which
        /// Deserialize then fills.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new LogRateThresholdCrossedEventContainer();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo aiSerializerInfo;
            // An object that is not this container type or a subtype goes to Guard.Throw with an
            // InvalidCastException that names its runtime type; obj itself is what the parent
            // formatter receives.
            LogRateThresholdCrossedEventContainer tyLogRateThresholdCrossedEventContainer = obj as LogRateThresholdCrossedEventContainer;
            if (tyLogRateThresholdCrossedEventContainer == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into LogRateThresholdCrossedEventContainer", obj.GetType())));
            }

            IDbTextFormatter aiLogEventContainerTextFormatter = new LogEventContainerTextFormatter(m_primitiveFormatterFactory);
            // Each member is looked up by name. A section missing from the text leaves that member
            // as the object already had it; for example, a record with no "Rate" section keeps the
            // Rate of the container that CreateObject made.
            if (reader.FindSerializer("Parent", serializerInfo, out aiSerializerInfo))
            {
                aiLogEventContainerTextFormatter.Deserialize(obj, reader, aiSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // One double formatter serves both Rate and ThresholdValue.
            IPrimitiveTextFormatter<double> aiDoubleTextFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
            if (reader.FindSerializer("Rate", serializerInfo, out aiSerializerInfo))
            {
                tyLogRateThresholdCrossedEventContainer.Rate = aiDoubleTextFormatter.Read(reader, aiSerializerInfo);
            }

            IPrimitiveTextFormatter<string> aiStringUtf8TextFormatter = m_primitiveFormatterFactory.CreateStringUtf8TextFormatter();
            if (reader.FindSerializer("CSharpEventIdentifier", serializerInfo, out aiSerializerInfo))
            {
                tyLogRateThresholdCrossedEventContainer.CSharpEventIdentifier = aiStringUtf8TextFormatter.Read(reader, aiSerializerInfo);
            }

            if (reader.FindSerializer("ThresholdValue", serializerInfo, out aiSerializerInfo))
            {
                tyLogRateThresholdCrossedEventContainer.ThresholdValue = aiDoubleTextFormatter.Read(reader, aiSerializerInfo);
            }

            IDbTextFormatter aiPositionContainerTextFormatter = new BaseApplication.PositionContainerTextFormatter(m_primitiveFormatterFactory);
            if (reader.FindSerializer("Position", serializerInfo, out aiSerializerInfo))
            {
                // Position is filled in place: the container's existing Position object goes to
                // the nested formatter and is never replaced.
                aiPositionContainerTextFormatter.Deserialize(tyLogRateThresholdCrossedEventContainer.Position, reader, aiSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            LogRateThresholdCrossedEventContainer tyLogRateThresholdCrossedEventContainer = obj as LogRateThresholdCrossedEventContainer;
            if (tyLogRateThresholdCrossedEventContainer == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into LogRateThresholdCrossedEventContainer", obj.GetType())));
            }

            IDbTextFormatter aiLogEventContainerTextFormatter = new LogEventContainerTextFormatter(m_primitiveFormatterFactory);
            // The header records the parent formatter's Version together with the section name,
            // and the footer below closes the nested section before the next header opens.
            writer.AddSerializerHeader("Parent", aiLogEventContainerTextFormatter.Version);
            aiLogEventContainerTextFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<double> aiDoubleTextFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
            writer.AddSerializerHeader("Rate", aiDoubleTextFormatter.Version);
            aiDoubleTextFormatter.Write(tyLogRateThresholdCrossedEventContainer.Rate, writer);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<string> aiStringUtf8TextFormatter = m_primitiveFormatterFactory.CreateStringUtf8TextFormatter();
            writer.AddSerializerHeader("CSharpEventIdentifier", aiStringUtf8TextFormatter.Version);
            aiStringUtf8TextFormatter.Write(tyLogRateThresholdCrossedEventContainer.CSharpEventIdentifier, writer);
            writer.AddSerializerFooter();

            // Section names written here must match the names Deserialize searches for. A mismatch
            // raises no error; the value is simply not read back.
            writer.AddSerializerHeader("ThresholdValue", aiDoubleTextFormatter.Version);
            aiDoubleTextFormatter.Write(tyLogRateThresholdCrossedEventContainer.ThresholdValue, writer);
            writer.AddSerializerFooter();

            IDbTextFormatter aiPositionContainerTextFormatter = new BaseApplication.PositionContainerTextFormatter(m_primitiveFormatterFactory);
            writer.AddSerializerHeader("Position", aiPositionContainerTextFormatter.Version);
            aiPositionContainerTextFormatter.Serialize(tyLogRateThresholdCrossedEventContainer.Position, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Layout version of this text form. It is read by an enclosing formatter when it writes a
        /// header, just as this class passes the Version of its nested formatters to
        /// AddSerializerHeader.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }
    }
}
