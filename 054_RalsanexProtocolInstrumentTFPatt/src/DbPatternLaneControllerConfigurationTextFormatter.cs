/*
 * Converts a DbPatternLaneControllerConfiguration to and from named text sections. The "Parent"
 * section is handled by DbPatternConfigurationCoupledTextFormatter, which covers the inherited
 * configuration. The "ApplyToAllStatus" section holds one boolean wrapped by DbDataTextFormatter.
 * Serialize brackets each section with a header, which carries the inner formatter's Version, and
 * a closing footer. Deserialize looks each section up by the same name inside the caller's
 * serializerInfo and skips any section it cannot find. The injected primitive factory is the only
 * state; helper formatters are rebuilt on every call.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Framework.Core.Data;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
	#region class DbPatternLaneControllerConfigurationTextFormatter

	public class DbPatternLaneControllerConfigurationTextFormatter : IDbObjectTextFormatter<DbPatternLaneControllerConfiguration>
	{
		#region Constructors

		/// <summary>
		/// A null factory is rejected by Guard here, so later calls can use the field without
		/// checking it.
		/// </summary>
		public DbPatternLaneControllerConfigurationTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#endregion

		#region Properties

		public uint Version
		{
			// Fixed at 1. An enclosing formatter stores this value in the section header it writes
			// for this object, just as Serialize here stores its helpers' Version values.
			get { return 1; }
		}

		#endregion

		#region IDbObjectFormatter<DbPatternLaneControllerConfiguration> Members

		/// <summary>
		/// The non-generic and generic CreateDbObject each return a new, empty instance; neither
		/// one reads any state.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbPatternLaneControllerConfiguration();
		}

		DbPatternLaneControllerConfiguration IDbObjectFormatter<DbPatternLaneControllerConfiguration>.CreateDbObject()
		{
			return new DbPatternLaneControllerConfiguration();
		}

		#endregion

		#region IDbTextFormatter Members

		/// <summary>
		/// The reader and serializerInfo are not consulted, because this formatter only ever
		/// produces one concrete type.
		/// </summary>
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbPatternLaneControllerConfiguration();
		}

		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			//Parent
			DbPatternLaneControllerConfiguration dbObject = obj as DbPatternLaneControllerConfiguration;
			// If obj is some other type, Guard throws InvalidCastException before any section is
			// read.
			if (dbObject == null)
				Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbPatternLaneControllerConfiguration", obj.GetType())));

			// The parent formatter is handed the whole object, not dbObject's members, so it fills the
			// inherited fields in place.
			IDbTextFormatter parentFormatter = new DbPatternConfigurationCoupledTextFormatter(m_primitiveFormatterFactory);
			AttributeReader.SerializerInfo serializerInfoD;

			// The lookup is scoped to serializerInfo, the section for this object. serializerInfoD
			// is reused as the out slot for each lookup that follows. When "Parent" is absent, the
			// inherited fields keep whatever values they already had.
			if (reader.FindSerializer("Parent", serializerInfo, out serializerInfoD))
				parentFormatter.Deserialize(obj, reader, serializerInfoD, serializationConfiguration, polymorphicFormatter);


			IPrimitiveTextFormatter<bool> applyToAllStatus = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			IDbTextFormatter applyToAllStatusFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, applyToAllStatus);

			// The boolean is read into the existing ApplyToAllStatus object, which is passed as
			// the target; the property itself is not reassigned. A missing section leaves that
			// object untouched.
			if (reader.FindSerializer("ApplyToAllStatus", serializerInfo, out serializerInfoD))
				applyToAllStatusFormatter.Deserialize(dbObject.ApplyToAllStatus, reader, serializerInfoD, serializationConfiguration, polymorphicFormatter);

		}

		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			//Parent
			DbPatternLaneControllerConfiguration dbObject = obj as DbPatternLaneControllerConfiguration;
			if (dbObject == null)
				Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbPatternLaneControllerConfiguration", obj.GetType())));

			IDbTextFormatter parentFormatter = new DbPatternConfigurationCoupledTextFormatter(m_primitiveFormatterFactory);

			// Each header must be closed by AddSerializerFooter before the next section starts.
			// The name "Parent" must match the one that Deserialize searches for.
			writer.AddSerializerHeader("Parent", parentFormatter.Version);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<bool> applyToAllStatus = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			IDbTextFormatter applyToAllStatusFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, applyToAllStatus);

			// The section name here has to match the "ApplyToAllStatus" lookup in Deserialize
			// exactly. Otherwise the stored value would be skipped silently on read.
			writer.AddSerializerHeader("ApplyToAllStatus", applyToAllStatusFormatter.Version);
			applyToAllStatusFormatter.Serialize(dbObject.ApplyToAllStatus, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

		}

		#endregion

		#region Fields

		/// <summary>
		/// This is the only field. Every helper formatter, in both directions, is built from it.
		/// </summary>
		readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		#endregion
	}

	#endregion

}
