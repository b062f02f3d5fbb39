/*
 * Converts a SoftwarePackageContainer to and from text as two named entries, Name and Version,
 * each written between a header and a footer by one string formatter. Deserialize finds entries by
 * name under the parent entry and sets only those present. When the object comes from
 * CreateObject, a missing entry leaves the constructor's empty string in place.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
	public class SoftwarePackageContainerTextFormatter : IDbTextFormatter
	{
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		#region Constructors
		public SoftwarePackageContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}
		#endregion // Constructors

		#region IDbTextFormatter Members
		/// <summary>
		/// Constant 1 describing this container's text layout, separate from the string formatter
		/// version stored in each entry header.
		/// </summary>
		public uint Version
		{
			get { return 1; }
		}

		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new SoftwarePackageContainer();
		}

		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			SoftwarePackageContainer theObj = obj as SoftwarePackageContainer;
			if (null == theObj)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into SoftwarePackageContainer", obj.GetType())));
			}

			AttributeReader.SerializerInfo childSerializerInfo;

			var strTextFormatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
			// Lookup names here must match the header names used in Serialize; a mismatch loads
			// nothing for that property and raises no error.
			if (reader.FindSerializer("Name", serializerInfo, out childSerializerInfo))
			{
				theObj.Name = strTextFormatter.Read(reader, childSerializerInfo);
			}
			if (reader.FindSerializer("Version", serializerInfo, out childSerializerInfo))
			{
				theObj.Version = strTextFormatter.Read(reader, childSerializerInfo);
			}
		}

		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			SoftwarePackageContainer theObj = obj as SoftwarePackageContainer;
			if (null == theObj)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into SoftwarePackageContainer", obj.GetType())));
			}

			var strTextFormatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
			// Each value is wrapped in a header carrying its name and the string formatter
			// version, and is closed by a footer.
			writer.AddSerializerHeader("Name", strTextFormatter.Version);
			strTextFormatter.Write(theObj.Name, writer);
			writer.AddSerializerFooter();
			writer.AddSerializerHeader("Version", strTextFormatter.Version);
			strTextFormatter.Write(theObj.Version, writer);
			writer.AddSerializerFooter();
		}
		#endregion // IDbTextFormatter Members
	}
}
