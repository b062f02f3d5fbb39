/*
 * Writes and reads a SoftwarePackageContainer as two strings in a row, Name then Version, using a
 * string formatter from the injected factory. No names or versions are written, so each value's
 * position is its only identity, and Deserialize must read in the same order that Serialize
 * writes.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
	public class SoftwarePackageContainerBinaryFormatter : IDbBinaryFormatter
	{
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		#region Constructors
		public SoftwarePackageContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}
		#endregion // Constructors

		#region IDbBinaryFormatter Members
		/// <summary>
		/// Returns an empty container without reading from the stream; Deserialize then reads its
		/// fields.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new SoftwarePackageContainer();
		}

		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			SoftwarePackageContainer theObj = obj as SoftwarePackageContainer;
			if (null == theObj)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into SoftwarePackageContainer", obj.GetType())));
			}

			var strBinaryFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
			// Name is read before Version to mirror Serialize; swapping these lines would swap the
			// two values on every load.
			theObj.Name = strBinaryFormatter.Read(reader);
			theObj.Version = strBinaryFormatter.Read(reader);
		}

		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			SoftwarePackageContainer theObj = obj as SoftwarePackageContainer;
			if (null == theObj)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into SoftwarePackageContainer", obj.GetType())));
			}

			var strBinaryFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
			// Any field added here has to be read at the same position in Deserialize, or every
			// later value is read from the wrong place.
			strBinaryFormatter.Write(theObj.Name, writer);
			strBinaryFormatter.Write(theObj.Version, writer);
		}
		#endregion // IDbBinaryFormatter Members
	}
}
