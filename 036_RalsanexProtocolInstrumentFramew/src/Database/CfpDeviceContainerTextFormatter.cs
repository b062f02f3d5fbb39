/*
 * Text formatter for CfpDeviceContainer that writes each field as its own named section. There are
 * twelve string sections, a CdrSupport list section and an ExtendedID section, each opened by a
 * header carrying the nested formatter's version and closed by a footer. Deserialize locates each
 * section by name through FindSerializer. Any section it cannot find leaves its property at the
 * current value, which is String.Empty or an empty list for an object from CreateObject. A single
 * string text formatter handles every scalar field and is also the element formatter for the
 * CdrSupport list.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public class CfpDeviceContainerTextFormatter : DatabaseTypes.IDbTextFormatter
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public CfpDeviceContainerTextFormatter(DatabaseTypes.IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        object DatabaseTypes.IDbTextFormatter.CreateObject(DatabaseTypes.AttributeReader reader, DatabaseTypes.AttributeReader.SerializerInfo serializerInfo)
        {
            // Returns a container whose strings are all String.Empty and whose list is empty;
            // Deserialize fills it afterwards.
            return new CfpDeviceContainer();
        }

        void DatabaseTypes.IDbTextFormatter.Deserialize(object obj, DatabaseTypes.AttributeReader reader, DatabaseTypes.AttributeReader.SerializerInfo serializerInfo, DatabaseTypes.IDbSerializationConfiguration serializationConfiguration, DatabaseTypes.IPolymorphicFormatter polymorphicFormatter)
        {
            CfpDeviceContainer cfpDeviceContainer = obj as CfpDeviceContainer;
            // A wrong object type fails with an InvalidCastException naming that type, rather than
            // failing later on a null reference.
            if (cfpDeviceContainer == null)
            {
                Guard.Throw(new System.InvalidCastException(String.Format("Could not cast {0} into CfpDeviceContainer", obj.GetType())));
            }

            // This variable is reused for every lookup; each successful FindSerializer call
            // replaces it with the section just found.
            DatabaseTypes.AttributeReader.SerializerInfo xmlNodeInfo;
            // One string formatter serves every string field and the CdrSupport elements.
            IPrimitiveTextFormatter<string> stringFormatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
            
            // Each field is optional on read. When FindSerializer returns false the setter is
            // skipped, so text lacking that section still loads and the field keeps its prior
            // value.
            if (reader.FindSerializer("HostingModuleShortName", serializerInfo, out xmlNodeInfo))
            {
                // Read receives the located section, so the value comes from the
                // HostingModuleShortName section and not from the parent node.
                cfpDeviceContainer.HostingModuleShortName = stringFormatter.Read(reader, xmlNodeInfo);
            }

            if (reader.FindSerializer("DeviceName", serializerInfo, out xmlNodeInfo))
            {
                cfpDeviceContainer.DeviceName = stringFormatter.Read(reader, xmlNodeInfo);
            }

            if (reader.FindSerializer("PortNumber", serializerInfo, out xmlNodeInfo))
            {
                cfpDeviceContainer.PortNumber = stringFormatter.Read(reader, xmlNodeInfo);
            }

            if (reader.FindSerializer("Vendor", serializerInfo, out xmlNodeInfo))
            {
                cfpDeviceContainer.Vendor = stringFormatter.Read(reader, xmlNodeInfo);
            }

            if (reader.FindSerializer("PartNumber", serializerInfo, out xmlNodeInfo))
            {
                cfpDeviceContainer.PartNumber = stringFormatter.Read(reader, xmlNodeInfo);
            }

            if (reader.FindSerializer("SerialNumber", serializerInfo, out xmlNodeInfo))
            {
                cfpDeviceContainer.SerialNumber = stringFormatter.Read(reader, xmlNodeInfo);
            }

            if (reader.FindSerializer("Revision", serializerInfo, out xmlNodeInfo))
            {
                cfpDeviceContainer.Revision = stringFormatter.Read(reader, xmlNodeInfo);
            }

            if (reader.FindSerializer("ConnectorType", serializerInfo, out xmlNodeInfo))
            {
                cfpDeviceContainer.ConnectorType = stringFormatter.Read(reader, xmlNodeInfo);
            }

            if (reader.FindSerializer("Speed", serializerInfo, out xmlNodeInfo))
            {
                cfpDeviceContainer.Speed = stringFormatter.Read(reader, xmlNodeInfo);
            }

            if (reader.FindSerializer("ReachType", serializerInfo, out xmlNodeInfo))
            {
                cfpDeviceContainer.ReachType = stringFormatter.Read(reader, xmlNodeInfo);
            }

            if (reader.FindSerializer("Wavelength", serializerInfo, out xmlNodeInfo))
            {
                cfpDeviceContainer.Wavelength = stringFormatter.Read(reader, xmlNodeInfo);
            }

            if (reader.FindSerializer("FiberMode", serializerInfo, out xmlNodeInfo))
            {
                cfpDeviceContainer.FiberMode = stringFormatter.Read(reader, xmlNodeInfo);
            }

            // The list formatter shares the string formatter, so elements use the same text form
            // as the scalar fields.
            DatabaseTypes.IDbTextFormatter cdrSupportListFormatter = new DatabaseTypes.ListTextFormatter<string>(m_primitiveFormatterFactory, stringFormatter);
            // If the CdrSupport section is absent, the list is left as it was, which is empty for
            // a fresh container.
            if (reader.FindSerializer("CdrSupport", serializerInfo, out xmlNodeInfo))
            {
                // Elements are read into the container's existing list, because CdrSupport has no
                // setter.
                cdrSupportListFormatter.Deserialize(cfpDeviceContainer.CdrSupport, reader, xmlNodeInfo, serializationConfiguration, polymorphicFormatter);
            }

            // ExtendedID is looked up by its own name like every other field, not by position
            // after the list.
            if (reader.FindSerializer("ExtendedID", serializerInfo, out xmlNodeInfo))
            {
                cfpDeviceContainer.ExtendedID = stringFormatter.Read(reader, xmlNodeInfo);
            }
        }

        void DatabaseTypes.IDbTextFormatter.Serialize(object obj, DatabaseTypes.AttributeWriter writer, DatabaseTypes.IDbSerializationConfiguration serializationConfiguration, DatabaseTypes.IPolymorphicFormatter polymorphicFormatter)
        {
            // Serialize rejects a wrong object type in the same way before writing anything, so no
            // half-written sections are left behind.
            CfpDeviceContainer cfpDeviceContainer = obj as CfpDeviceContainer;
            if (cfpDeviceContainer == null)
            {
                Guard.Throw(new System.InvalidCastException(String.Format("Could not cast {0} into CfpDeviceContainer", obj.GetType())));
            }

            // This must be the same kind of string formatter Deserialize creates, so that written
            // values can be read back.
            IPrimitiveTextFormatter<string> stringFormatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
            // The header name must match the name Deserialize searches for. A mismatch leaves the
            // field unread on load without any error.
            writer.AddSerializerHeader("HostingModuleShortName", stringFormatter.Version);
            stringFormatter.Write(cfpDeviceContainer.HostingModuleShortName, writer);
            // Each header here is paired with one footer before the next section begins.
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("DeviceName", stringFormatter.Version);
            stringFormatter.Write(cfpDeviceContainer.DeviceName, writer);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("PortNumber", stringFormatter.Version);
            stringFormatter.Write(cfpDeviceContainer.PortNumber, writer);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("Vendor", stringFormatter.Version);
            stringFormatter.Write(cfpDeviceContainer.Vendor, writer);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("PartNumber", stringFormatter.Version);
            stringFormatter.Write(cfpDeviceContainer.PartNumber, writer);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("SerialNumber", stringFormatter.Version);
            stringFormatter.Write(cfpDeviceContainer.SerialNumber, writer);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("Revision", stringFormatter.Version);
            stringFormatter.Write(cfpDeviceContainer.Revision, writer);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("ConnectorType", stringFormatter.Version);
            stringFormatter.Write(cfpDeviceContainer.ConnectorType, writer);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("Speed", stringFormatter.Version);
            stringFormatter.Write(cfpDeviceContainer.Speed, writer);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("ReachType", stringFormatter.Version);
            stringFormatter.Write(cfpDeviceContainer.ReachType, writer);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("Wavelength", stringFormatter.Version);
            stringFormatter.Write(cfpDeviceContainer.Wavelength, writer);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("FiberMode", stringFormatter.Version);
            stringFormatter.Write(cfpDeviceContainer.FiberMode, writer);
            writer.AddSerializerFooter();

            DatabaseTypes.IDbTextFormatter cdrSupportListFormatter = new DatabaseTypes.ListTextFormatter<string>(m_primitiveFormatterFactory, stringFormatter);
            // This header stamps the list formatter's version, not the string formatter's, because
            // the list formatter writes this section's body.
            writer.AddSerializerHeader("CdrSupport", cdrSupportListFormatter.Version);
            cdrSupportListFormatter.Serialize(cfpDeviceContainer.CdrSupport, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // ExtendedID is written after CdrSupport, the same relative order the binary formatter
            // uses.
            writer.AddSerializerHeader("ExtendedID", stringFormatter.Version);
            stringFormatter.Write(cfpDeviceContainer.ExtendedID, writer);
            writer.AddSerializerFooter();
        }

        public uint Version
        {
            get
            {
                // This is the version of this container formatter itself; each nested section
                // carries its own formatter's version in its header.
                return 1;
            }
        }
    }
}
