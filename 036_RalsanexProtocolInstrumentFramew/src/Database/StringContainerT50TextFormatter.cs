/*
 * Converts a StringContainerT50 to and from text as six named entries: StringEncoded, Length,
 * MaxLength, PaddingCharacter, ReplacingCharacter and UseIrvCharacterSet. One formatter per
 * primitive type comes from the injected factory, and each value is written between a footer and a
 * header that carries its name and that formatter's version. Deserialize finds entries by name
 * under the parent entry and sets only the ones present, so an absent entry leaves the
 * constructor's default: an empty string, 0 or false.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
	public class StringContainerT50TextFormatter : IDbTextFormatter
	{
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		#region Constructors
		public StringContainerT50TextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}
		#endregion // Constructors

		#region IDbTextFormatter Members
		/// <summary>
		/// Constant 1 for this layout; each entry header records its own primitive formatter's
		/// version instead.
		/// </summary>
		public uint Version
		{
			get { return 1; }
		}

		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new StringContainerT50();
		}

		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			StringContainerT50 theObj = obj as StringContainerT50;
			if (null == theObj)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into StringContainerT50", obj.GetType())));
			}

			AttributeReader.SerializerInfo childSerializerInfo;

			var strTextFormatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
			// A missing StringEncoded entry keeps the empty string from the constructor when the
			// container comes from CreateObject.
			if (reader.FindSerializer("StringEncoded", serializerInfo, out childSerializerInfo))
			{
				theObj.StringEncoded = strTextFormatter.Read(reader, childSerializerInfo);
			}
			// Length and MaxLength share one UInt32 formatter; the name passed to FindSerializer,
			// not the formatter, decides which property each value lands in.
			var uint32TextFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
			if (reader.FindSerializer("Length", serializerInfo, out childSerializerInfo))
			{
				theObj.Length = uint32TextFormatter.Read(reader, childSerializerInfo);
			}
			if (reader.FindSerializer("MaxLength", serializerInfo, out childSerializerInfo))
			{
				theObj.MaxLength = uint32TextFormatter.Read(reader, childSerializerInfo);
			}
			var byteTextFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
			// PaddingCharacter and ReplacingCharacter are read as bytes, matching the byte
			// properties on the container.
			if (reader.FindSerializer("PaddingCharacter", serializerInfo, out childSerializerInfo))
			{
				theObj.PaddingCharacter = byteTextFormatter.Read(reader, childSerializerInfo);
			}
			if (reader.FindSerializer("ReplacingCharacter", serializerInfo, out childSerializerInfo))
			{
				theObj.ReplacingCharacter = byteTextFormatter.Read(reader, childSerializerInfo);
			}
			var boolTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			// Without a UseIrvCharacterSet entry, the flag stays false on a new container.
			if (reader.FindSerializer("UseIrvCharacterSet", serializerInfo, out childSerializerInfo))
			{
				theObj.UseIrvCharacterSet = boolTextFormatter.Read(reader, childSerializerInfo);
			}
		}

		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			StringContainerT50 theObj = obj as StringContainerT50;
			if (null == theObj)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into StringContainerT50", obj.GetType())));
			}

			var strTextFormatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
			// The header names written here are the lookup keys used by Deserialize, so renaming
			// only one side drops that value on reload.
			writer.AddSerializerHeader("StringEncoded", strTextFormatter.Version);
			strTextFormatter.Write(theObj.StringEncoded, writer);
			writer.AddSerializerFooter();
			var uint32TextFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
			writer.AddSerializerHeader("Length", uint32TextFormatter.Version);
			uint32TextFormatter.Write(theObj.Length, writer);
			writer.AddSerializerFooter();
			writer.AddSerializerHeader("MaxLength", uint32TextFormatter.Version);
			uint32TextFormatter.Write(theObj.MaxLength, writer);
			writer.AddSerializerFooter();
			// Both character fields are written as single bytes through one byte formatter.
			var byteTextFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
			writer.AddSerializerHeader("PaddingCharacter", byteTextFormatter.Version);
			byteTextFormatter.Write(theObj.PaddingCharacter, writer);
			writer.AddSerializerFooter();
			writer.AddSerializerHeader("ReplacingCharacter", byteTextFormatter.Version);
			byteTextFormatter.Write(theObj.ReplacingCharacter, writer);
			writer.AddSerializerFooter();
			// The flag is written last, and its header records the Boolean formatter's version.
			var boolTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			writer.AddSerializerHeader("UseIrvCharacterSet", boolTextFormatter.Version);
			boolTextFormatter.Write(theObj.UseIrvCharacterSet, writer);
			writer.AddSerializerFooter();
		}
		#endregion // IDbTextFormatter Members
	}
}
