/*
 * Describes a module by short name, revision, serial number and a UInt32 calibration date, and
 * stores that description in two database encodings. The binary formatter writes the four values
 * back to back in a fixed order with no names, so its Deserialize must read them in exactly the
 * order Serialize writes them. The text formatter wraps each value in its own named section, so
 * when reading it looks each one up by name and skips any that are absent. Both formatters take
 * primitive formatters from the injected factory on each call and share no state between calls.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    [Serializable]
    public class ModuleDescriptionContainer : IModuleDescriptionContainer
    {
        #region Fields

        private string m_shortName;
        private string m_revision;
        private string m_serialNumber;
        /// <summary>
        /// Stored as a raw UInt32 with no unit or encoding applied here; both formatters copy it
        /// unchanged.
        /// </summary>
        private UInt32 m_calibrationDate;

        #endregion

        #region Constructors

        /// <summary>
        /// Strings start empty rather than null, and the calibration date is left at 0; these are
        /// the values a field keeps when a text record lacks its section.
        /// </summary>
        public ModuleDescriptionContainer()
        {
            m_shortName = string.Empty;
            m_revision = string.Empty;
            m_serialNumber = string.Empty;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setters accept any value, including null; nothing here checks length or content.
        /// </summary>
        public string ShortName
        {
            get { return m_shortName; }
            set { m_shortName = value; }
        }

        public string Revision
        {
            get { return m_revision; }
            set { m_revision = value; }
        }

        public string SerialNumber
        {
            get { return m_serialNumber; }
            set { m_serialNumber = value; }
        }

        public UInt32 CalibrationDate
        {
            get { return m_calibrationDate; }
            set { m_calibrationDate = value; }
        }

        #endregion
    }

    public class ModuleDescriptionContainerBinaryFormatter : IDbBinaryFormatter
    {
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// The factory is required; a null one goes to Guard.ThrowIfParamNull before it is stored.
        /// </summary>
        public ModuleDescriptionContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbBinaryFormatter Members

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            // Returns a container with empty strings and date 0; Deserialize then overwrites all
            // four values.
            return new ModuleDescriptionContainer();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            ModuleDescriptionContainer moduleDescriptionContainer = obj as ModuleDescriptionContainer;
            // Any object other than a ModuleDescriptionContainer is reported through Guard.Throw
            // as an InvalidCastException naming the actual type.
            if (moduleDescriptionContainer == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into ModuleDescriptionContainer", obj.GetType())));
            }

            // The three strings come first, in the order ShortName, Revision, SerialNumber,
            // matching Serialize; swapping two reads would put one field's value into another
            // without any error.
            IPrimitiveBinaryFormatter<string> stringBinaryFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();

            moduleDescriptionContainer.ShortName = stringBinaryFormatter.Read(reader);
            moduleDescriptionContainer.Revision = stringBinaryFormatter.Read(reader);
            moduleDescriptionContainer.SerialNumber = stringBinaryFormatter.Read(reader);

            IPrimitiveBinaryFormatter<UInt32> uint32BinaryFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();

            // Read last, since Serialize writes the date after all three strings.
            moduleDescriptionContainer.CalibrationDate = uint32BinaryFormatter.Read(reader);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            ModuleDescriptionContainer moduleDescriptionContainer = obj as ModuleDescriptionContainer;
            if (moduleDescriptionContainer == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into ModuleDescriptionContainer", obj.GetType())));
            }

            IPrimitiveBinaryFormatter<string> stringBinaryFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();

            stringBinaryFormatter.Write(moduleDescriptionContainer.ShortName, writer);
            stringBinaryFormatter.Write(moduleDescriptionContainer.Revision, writer);
            stringBinaryFormatter.Write(moduleDescriptionContainer.SerialNumber, writer);

            IPrimitiveBinaryFormatter<UInt32> uint32BinaryFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();

            // The binary layout carries no names and no version, so any new field has to be
            // written and read at the same position in both methods.
            uint32BinaryFormatter.Write(moduleDescriptionContainer.CalibrationDate, writer);
        }

        #endregion
    }

    public class ModuleDescriptionContainerTextFormatter : IDbTextFormatter
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Same null check as the binary formatter, but this one takes the text primitive factory.
        /// </summary>
        public ModuleDescriptionContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbTextFormatter Members

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new ModuleDescriptionContainer();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            ModuleDescriptionContainer moduleDescriptionContainer = obj as ModuleDescriptionContainer;
            if (moduleDescriptionContainer == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into ModuleDescriptionContainer", obj.GetType())));
            }

            IPrimitiveTextFormatter<string> stringTextFormatter = m_primitiveFormatterFactory.CreateStringTextFormatter();

            // Each value is looked up by its section name under the given serializerInfo, and a
            // missing one leaves the property at its constructor default; for example, a record
            // without "Revision" gives an empty Revision.
            AttributeReader.SerializerInfo shortNameSerializerInfo;
            if (reader.FindSerializer("ShortName", serializerInfo, out shortNameSerializerInfo))
            {
                moduleDescriptionContainer.ShortName = stringTextFormatter.Read(reader, shortNameSerializerInfo);
            }

            AttributeReader.SerializerInfo revisionSerializerInfo;
            if (reader.FindSerializer("Revision", serializerInfo, out revisionSerializerInfo))
            {
                moduleDescriptionContainer.Revision = stringTextFormatter.Read(reader, revisionSerializerInfo);
            }

            AttributeReader.SerializerInfo serialNumberSerializerInfo;
            if (reader.FindSerializer("SerialNumber", serializerInfo, out serialNumberSerializerInfo))
            {
                moduleDescriptionContainer.SerialNumber = stringTextFormatter.Read(reader, serialNumberSerializerInfo);
            }

            // The date uses its own UInt32 formatter, and its section is optional like those of
            // the strings.
            IPrimitiveTextFormatter<UInt32> uint32TextFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();

            AttributeReader.SerializerInfo calibrationDateSerializerInfo;
            if (reader.FindSerializer("CalibrationDate", serializerInfo, out calibrationDateSerializerInfo))
            {
                moduleDescriptionContainer.CalibrationDate = uint32TextFormatter.Read(reader, calibrationDateSerializerInfo);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            ModuleDescriptionContainer moduleDescriptionContainer = obj as ModuleDescriptionContainer;
            if (moduleDescriptionContainer == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into ModuleDescriptionContainer", obj.GetType())));
            }

            IPrimitiveTextFormatter<string> stringTextFormatter = m_primitiveFormatterFactory.CreateStringTextFormatter();

            // Every value gets a header carrying its name and the primitive formatter's version,
            // then the value, then a footer; these names must match the ones Deserialize searches
            // for.
            writer.AddSerializerHeader("ShortName", stringTextFormatter.Version);
            stringTextFormatter.Write(moduleDescriptionContainer.ShortName, writer);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("Revision", stringTextFormatter.Version);
            stringTextFormatter.Write(moduleDescriptionContainer.Revision, writer);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("SerialNumber", stringTextFormatter.Version);
            stringTextFormatter.Write(moduleDescriptionContainer.SerialNumber, writer);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<UInt32> uint32TextFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();

            writer.AddSerializerHeader("CalibrationDate", uint32TextFormatter.Version);
            uint32TextFormatter.Write(moduleDescriptionContainer.CalibrationDate, writer);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// The container's own text layout version, separate from the primitive versions written
        /// into each field header.
        /// </summary>
        public UInt32 Version
        {
            get { return 1; }
        }

        #endregion
    }
}
