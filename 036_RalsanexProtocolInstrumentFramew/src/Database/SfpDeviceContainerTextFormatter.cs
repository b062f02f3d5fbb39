/*
 * Converts an SfpDeviceContainer to and from named text entries. Serialize writes twelve string
 * properties, each under a header named after the property and carrying the string formatter's
 * version, then writes the CdrSupport collection through a list formatter that wraps that same
 * string formatter. Deserialize looks each name up under the parent entry and assigns only what it
 * finds, so properties with no entry keep the values the container already holds. CreateObject
 * supplies the empty container that Deserialize fills, and the formatter keeps no state besides
 * the injected factory.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
	public class SfpDeviceContainerTextFormatter : IDbTextFormatter
	{
		/// <summary>
		/// Source of the primitive string formatter; a fresh one is requested at the start of each
		/// Serialize and Deserialize call.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		#region Constructors
		public SfpDeviceContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			// Rejecting null here means neither the serialize path nor the deserialize path has to
			// check the factory later.
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}
		#endregion // Constructors

		#region IDbTextFormatter Members
		/// <summary>
		/// Constant 1 for this type's own text layout; the headers written in Serialize carry the
		/// child formatters' versions, not this one.
		/// </summary>
		public uint Version
		{
			get { return 1; }
		}

		/// <summary>
		/// Ignores the reader and entry info and returns a container with default values; a
		/// separate Deserialize call fills its properties.
		/// </summary>
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new SfpDeviceContainer();
		}

		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			SfpDeviceContainer theObj = obj as SfpDeviceContainer;
			// Any object that is not an SfpDeviceContainer is rejected before any entry is read.
			if (null == theObj)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into SfpDeviceContainer", obj.GetType())));
			}

			AttributeReader.SerializerInfo childSerializerInfo;

			var strTextFormatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
			// Entries are found by name rather than read in sequence, and a missing name leaves
			// the property unchanged; these names must match the ones written in Serialize
			// exactly, or the value is skipped without any error.
			if (reader.FindSerializer("HostingModuleShortName", serializerInfo, out childSerializerInfo))
			{
				theObj.HostingModuleShortName = strTextFormatter.Read(reader, childSerializerInfo);
			}
			if (reader.FindSerializer("DeviceName", serializerInfo, out childSerializerInfo))
			{
				theObj.DeviceName = strTextFormatter.Read(reader, childSerializerInfo);
			}
			if (reader.FindSerializer("PortNumber", serializerInfo, out childSerializerInfo))
			{
				theObj.PortNumber = strTextFormatter.Read(reader, childSerializerInfo);
			}
			if (reader.FindSerializer("Vendor", serializerInfo, out childSerializerInfo))
			{
				theObj.Vendor = strTextFormatter.Read(reader, childSerializerInfo);
			}
			if (reader.FindSerializer("PartNumber", serializerInfo, out childSerializerInfo))
			{
				theObj.PartNumber = strTextFormatter.Read(reader, childSerializerInfo);
			}
			if (reader.FindSerializer("SerialNumber", serializerInfo, out childSerializerInfo))
			{
				theObj.SerialNumber = strTextFormatter.Read(reader, childSerializerInfo);
			}
			if (reader.FindSerializer("Revision", serializerInfo, out childSerializerInfo))
			{
				theObj.Revision = strTextFormatter.Read(reader, childSerializerInfo);
			}
			if (reader.FindSerializer("ConnectorType", serializerInfo, out childSerializerInfo))
			{
				theObj.ConnectorType = strTextFormatter.Read(reader, childSerializerInfo);
			}
			if (reader.FindSerializer("Speed", serializerInfo, out childSerializerInfo))
			{
				theObj.Speed = strTextFormatter.Read(reader, childSerializerInfo);
			}
			if (reader.FindSerializer("ReachType", serializerInfo, out childSerializerInfo))
			{
				theObj.ReachType = strTextFormatter.Read(reader, childSerializerInfo);
			}
			if (reader.FindSerializer("Wavelength", serializerInfo, out childSerializerInfo))
			{
				theObj.Wavelength = strTextFormatter.Read(reader, childSerializerInfo);
			}
			if (reader.FindSerializer("FiberMode", serializerInfo, out childSerializerInfo))
			{
				theObj.FiberMode = strTextFormatter.Read(reader, childSerializerInfo);
			}

			// List items are read and written by the same string formatter used for the
			// single-value properties above.
			IDbTextFormatter listTextFormatter = new ListTextFormatter<string>(m_primitiveFormatterFactory, strTextFormatter);
			if (reader.FindSerializer("CdrSupport", serializerInfo, out childSerializerInfo))
			{
				// The existing CdrSupport collection is passed in to be filled, so this path never
				// assigns a new collection to the property.
				listTextFormatter.Deserialize(theObj.CdrSupport, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}
		}

		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			SfpDeviceContainer theObj = obj as SfpDeviceContainer;
			if (null == theObj)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into SfpDeviceContainer", obj.GetType())));
			}

			var strTextFormatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
			// Each property becomes a header naming it with the formatter version, then its value,
			// then a footer that closes the entry; header and footer calls must stay paired around
			// every value.
			writer.AddSerializerHeader("HostingModuleShortName", strTextFormatter.Version);
			strTextFormatter.Write(theObj.HostingModuleShortName, writer);
			writer.AddSerializerFooter();
			writer.AddSerializerHeader("DeviceName", strTextFormatter.Version);
			strTextFormatter.Write(theObj.DeviceName, writer);
			writer.AddSerializerFooter();
			writer.AddSerializerHeader("PortNumber", strTextFormatter.Version);
			strTextFormatter.Write(theObj.PortNumber, writer);
			writer.AddSerializerFooter();
			writer.AddSerializerHeader("Vendor", strTextFormatter.Version);
			strTextFormatter.Write(theObj.Vendor, writer);
			writer.AddSerializerFooter();
			writer.AddSerializerHeader("PartNumber", strTextFormatter.Version);
			strTextFormatter.Write(theObj.PartNumber, writer);
			writer.AddSerializerFooter();
			writer.AddSerializerHeader("SerialNumber", strTextFormatter.Version);
			strTextFormatter.Write(theObj.SerialNumber, writer);
			writer.AddSerializerFooter();
			writer.AddSerializerHeader("Revision", strTextFormatter.Version);
			strTextFormatter.Write(theObj.Revision, writer);
			writer.AddSerializerFooter();
			writer.AddSerializerHeader("ConnectorType", strTextFormatter.Version);
			strTextFormatter.Write(theObj.ConnectorType, writer);
			writer.AddSerializerFooter();
			writer.AddSerializerHeader("Speed", strTextFormatter.Version);
			strTextFormatter.Write(theObj.Speed, writer);
			writer.AddSerializerFooter();
			writer.AddSerializerHeader("ReachType", strTextFormatter.Version);
			strTextFormatter.Write(theObj.ReachType, writer);
			writer.AddSerializerFooter();
			writer.AddSerializerHeader("Wavelength", strTextFormatter.Version);
			strTextFormatter.Write(theObj.Wavelength, writer);
			writer.AddSerializerFooter();
			writer.AddSerializerHeader("FiberMode", strTextFormatter.Version);
			strTextFormatter.Write(theObj.FiberMode, writer);
			writer.AddSerializerFooter();

			IDbTextFormatter listTextFormatter = new ListTextFormatter<string>(m_primitiveFormatterFactory, strTextFormatter);
			// The CdrSupport header records the list formatter's version rather than the string
			// formatter's, because the list formatter writes this entry's content.
			writer.AddSerializerHeader("CdrSupport", listTextFormatter.Version);
			listTextFormatter.Serialize(theObj.CdrSupport, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}
		#endregion // IDbTextFormatter Members
	}
}
