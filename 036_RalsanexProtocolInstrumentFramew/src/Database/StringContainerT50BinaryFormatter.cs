/*
 * Writes and reads a StringContainerT50 as a fixed sequence of primitives: the encoded string,
 * Length and MaxLength as UInt32, the padding and replacing bytes, then the character-set flag as
 * a Boolean. Each primitive type gets its own formatter from the injected factory, and one
 * formatter instance handles both fields of the same type. Nothing names the values, so
 * Deserialize reads them in exactly the order Serialize writes them.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
	public class StringContainerT50BinaryFormatter : IDbBinaryFormatter
	{
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		#region Constructors
		public StringContainerT50BinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}
		#endregion // Constructors

		#region IDbBinaryFormatter Members
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new StringContainerT50();
		}

		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			StringContainerT50 theObj = obj as StringContainerT50;
			if (null == theObj)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into StringContainerT50", obj.GetType())));
			}

			var strBinaryFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
			// The encoded string comes first, as it does in Serialize.
			theObj.StringEncoded = strBinaryFormatter.Read(reader);
			var uint32BinaryFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
			theObj.Length = uint32BinaryFormatter.Read(reader);
			// MaxLength follows Length through the same UInt32 formatter; reversing these lines
			// would load each value into the other property.
			theObj.MaxLength = uint32BinaryFormatter.Read(reader);
			var byteBinaryFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
			theObj.PaddingCharacter = byteBinaryFormatter.Read(reader);
			// The padding byte is read before the replacing byte, matching the write order.
			theObj.ReplacingCharacter = byteBinaryFormatter.Read(reader);
			var boolBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
			// The flag is the last value; anything appended to Serialize must be read after it.
			theObj.UseIrvCharacterSet = boolBinaryFormatter.Read(reader);
		}

		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			StringContainerT50 theObj = obj as StringContainerT50;
			if (null == theObj)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into StringContainerT50", obj.GetType())));
			}

			var strBinaryFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
			strBinaryFormatter.Write(theObj.StringEncoded, writer);
			var uint32BinaryFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
			// Length is written before MaxLength, and Deserialize depends on that order.
			uint32BinaryFormatter.Write(theObj.Length, writer);
			uint32BinaryFormatter.Write(theObj.MaxLength, writer);
			var byteBinaryFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
			byteBinaryFormatter.Write(theObj.PaddingCharacter, writer);
			byteBinaryFormatter.Write(theObj.ReplacingCharacter, writer);
			var boolBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
			boolBinaryFormatter.Write(theObj.UseIrvCharacterSet, writer);
		}
		#endregion // IDbBinaryFormatter Members
	}
}
