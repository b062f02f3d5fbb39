/*
 * Reads and writes a DbBaseThresholdInjection in the binary format by passing the whole object to
 * DbObjectBinaryFormatter, so the stream for this type holds only the base object's fields. Each
 * creation method returns a new empty instance, and Deserialize later fills it. The class also
 * implements IDbBaseThresholdInjectionCommand, which is the type the controller stores it under.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
	public class DbBaseThresholdInjectionBinaryFormatter : IDbObjectBinaryFormatter<DbBaseThresholdInjection>, IDbBaseThresholdInjectionCommand
	{
		private readonly IDbObjectID m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		/// <summary>
		/// Both arguments are required, and a null for either one throws here before any field is
		/// set.
		/// </summary>
		public DbBaseThresholdInjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
		{
			Guard.ThrowIfParamNull( objectID, "objectID" );
			Guard.ThrowIfParamNull( primitiveFormatterFactory, "primitiveFormatterFactory" );

			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#region public members

		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbBaseThresholdInjection();
		}

		DbBaseThresholdInjection IDbObjectFormatter<DbBaseThresholdInjection>.CreateDbObject()
		{
			return new DbBaseThresholdInjection();
		}

		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new DbBaseThresholdInjection();
		}

		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbBaseThresholdInjection ds = obj as DbBaseThresholdInjection;
			// An object of the wrong type fails with InvalidCastException before anything is read
			// from the stream.
			if (ds == null) Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbBaseThresholdInjection", obj.GetType())));

			// The parent formatter gets the same factory and object ID, so the base fields are
			// read with the same settings they were written with.
			IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
		}

		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbBaseThresholdInjection ds = obj as DbBaseThresholdInjection;
			if (ds == null) Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbBaseThresholdInjection", obj.GetType())));

			IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
		}
		
		#endregion

	}
}
