/*
 * Binary formatter for CfpDeviceContainer. It writes the twelve string fields, then the CdrSupport
 * list, then ExtendedID, and reads them back in exactly that order. The stream carries no field
 * names, so the two methods must stay in lockstep. A field added, removed or moved on one side
 * only would shift every later value; for example, PortNumber's text would be read into
 * DeviceName. One string formatter from the factory handles every string field and also serves as
 * the element formatter for the list.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public class CfpDeviceContainerBinaryFormatter : DatabaseTypes.IDbBinaryFormatter
    {
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public CfpDeviceContainerBinaryFormatter(DatabaseTypes.IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        object DatabaseTypes.IDbBinaryFormatter.CreateObject(DatabaseTypes.IDbBinaryReader reader)
        {
            // Returns a container with all fields String.Empty; Deserialize then overwrites them
            // in place.
            return new CfpDeviceContainer();
        }

        void DatabaseTypes.IDbBinaryFormatter.Deserialize(object obj, DatabaseTypes.IDbBinaryReader reader, DatabaseTypes.IDbSerializationConfiguration serializationConfiguration, DatabaseTypes.IPolymorphicFormatter polymorphicFormatter)
        {
            CfpDeviceContainer cfpDeviceContainer = obj as CfpDeviceContainer;
            if (cfpDeviceContainer == null)
            {
                // A wrong object type fails here with an InvalidCastException naming that type,
                // before any value is read.
                Guard.Throw(new System.InvalidCastException(String.Format("Could not cast {0} into CfpDeviceContainer", obj.GetType())));
            }

            IPrimitiveBinaryFormatter<string> stringFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
            // This read order defines the binary layout and must mirror the Write calls in
            // Serialize field for field.
            cfpDeviceContainer.HostingModuleShortName = stringFormatter.Read(reader);
            cfpDeviceContainer.DeviceName = stringFormatter.Read(reader);
            cfpDeviceContainer.PortNumber = stringFormatter.Read(reader);
            cfpDeviceContainer.Vendor = stringFormatter.Read(reader);
            cfpDeviceContainer.PartNumber = stringFormatter.Read(reader);
            cfpDeviceContainer.SerialNumber = stringFormatter.Read(reader);
            cfpDeviceContainer.Revision = stringFormatter.Read(reader);
            cfpDeviceContainer.ConnectorType = stringFormatter.Read(reader);
            cfpDeviceContainer.Speed = stringFormatter.Read(reader);
            cfpDeviceContainer.ReachType = stringFormatter.Read(reader);
            cfpDeviceContainer.Wavelength = stringFormatter.Read(reader);
            cfpDeviceContainer.FiberMode = stringFormatter.Read(reader);

            // The list formatter is given the shared string formatter, so list elements are
            // encoded the same way as the scalar fields.
            DatabaseTypes.IDbBinaryFormatter cdrSupportListFormatter = new DatabaseTypes.ListBinaryFormatter<string>(m_primitiveFormatterFactory, stringFormatter);
            // Elements go into the container's existing list, since CdrSupport has no setter.
            cdrSupportListFormatter.Deserialize(cfpDeviceContainer.CdrSupport, reader, serializationConfiguration, polymorphicFormatter);

            // ExtendedID sits after the list in the stream, so it is read only once the list has
            // been fully consumed.
            cfpDeviceContainer.ExtendedID = stringFormatter.Read(reader);
        }

        void DatabaseTypes.IDbBinaryFormatter.Serialize(object obj, DatabaseTypes.IDbBinaryWriter writer, DatabaseTypes.IDbSerializationConfiguration serializationConfiguration, DatabaseTypes.IPolymorphicFormatter polymorphicFormatter)
        {
            CfpDeviceContainer cfpDeviceContainer = obj as CfpDeviceContainer;
            if (cfpDeviceContainer == null)
            {
                Guard.Throw(new System.InvalidCastException(String.Format("Could not cast {0} into CfpDeviceContainer", obj.GetType())));
            }

            IPrimitiveBinaryFormatter<string> stringFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
            // Same sequence as Deserialize; together the two methods fix the field positions in
            // the stream.
            stringFormatter.Write(cfpDeviceContainer.HostingModuleShortName, writer);
            stringFormatter.Write(cfpDeviceContainer.DeviceName, writer);
            stringFormatter.Write(cfpDeviceContainer.PortNumber, writer);
            stringFormatter.Write(cfpDeviceContainer.Vendor, writer);
            stringFormatter.Write(cfpDeviceContainer.PartNumber, writer);
            stringFormatter.Write(cfpDeviceContainer.SerialNumber, writer);
            stringFormatter.Write(cfpDeviceContainer.Revision, writer);
            stringFormatter.Write(cfpDeviceContainer.ConnectorType, writer);
            stringFormatter.Write(cfpDeviceContainer.Speed, writer);
            stringFormatter.Write(cfpDeviceContainer.ReachType, writer);
            stringFormatter.Write(cfpDeviceContainer.Wavelength, writer);
            stringFormatter.Write(cfpDeviceContainer.FiberMode, writer);

            DatabaseTypes.IDbBinaryFormatter cdrSupportListFormatter = new DatabaseTypes.ListBinaryFormatter<string>(m_primitiveFormatterFactory, stringFormatter);
            // The list sits between FiberMode and ExtendedID, which matches where Deserialize
            // expects it.
            cdrSupportListFormatter.Serialize(cfpDeviceContainer.CdrSupport, writer, serializationConfiguration, polymorphicFormatter);

            // Written last, after the list, to match its position on read.
            stringFormatter.Write(cfpDeviceContainer.ExtendedID, writer);
        }
    }
}
