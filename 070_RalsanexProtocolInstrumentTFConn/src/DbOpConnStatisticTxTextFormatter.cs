/*
 * Converts a DbOpConnStatisticTx to and from the text attribute format, one named section per
 * member. Serialize writes the sections Parent, OutputStatus, LaserWavelength, Frequency and
 * NominalFrequency. Each section sits between a header, which holds its name and the
 * sub-formatter's Version, and a footer. Deserialize looks each section up by name and fills only
 * the members whose section is found, so a missing section leaves that member as it was. The
 * Parent section is handled by DbBaseStatisticTextFormatter on the same object. Member formatters
 * are rebuilt from the stored factory on every call.
 */
using System;

using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;


namespace Ralsanex.Protocol.Instrument.TFConnector {
	public class DbOpConnStatisticTxTextFormatter
		:
		IDbObjectTextFormatter<DbOpConnStatisticTx> {
		/// <summary>
		/// Set once in the constructor and never null. It is the only state, and each Serialize or
		/// Deserialize call builds its own formatters from it.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory  m_primitiveFormatterFactory;

		public DbOpConnStatisticTxTextFormatter ( IPrimitiveTextFormatterFactory primitiveFormatterFactory ) {
			// A null factory is rejected here, so later calls can use it without checking.
			Guard.ThrowIfParamNull ( primitiveFormatterFactory, "primitiveFormatterFactory" );
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#region IDbObjectFormatter Members

		/// <summary>
		/// Both CreateDbObject forms, the non-generic one and the typed one, return a new empty
		/// instance.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject () {
			return new DbOpConnStatisticTx ();
		}

		DbOpConnStatisticTx IDbObjectFormatter<DbOpConnStatisticTx>.CreateDbObject () {
			return new DbOpConnStatisticTx ();
		}

		#endregion

		#region IDbTextFormatter Members

		/// <summary>
		/// The reader and serializerInfo are not used; the object is always created empty and
		/// filled later by Deserialize.
		/// </summary>
		object IDbTextFormatter.CreateObject ( AttributeReader reader, AttributeReader.SerializerInfo serializerInfo ) {
			return new DbOpConnStatisticTx ();
		}

		void IDbTextFormatter.Deserialize ( object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter ) {
			AttributeReader.SerializerInfo serializerInfoNew;

			// Any object that is not a DbOpConnStatisticTx is reported as an InvalidCastException
			// through Guard.Throw before any member is read.
			DbOpConnStatisticTx dbObjectCasted = obj as DbOpConnStatisticTx;
			if ( dbObjectCasted == null ) {
				Guard.Throw ( new InvalidCastException ( String.Format ( "Could not cast {0} into DbOpConnStatisticTx", obj.GetType () ) ) );
			}
			// The parent formatter receives the same obj, not a member, so it fills the inherited
			// statistic fields of this instance.
			IDbTextFormatter dbParentFormatter = new DbBaseStatisticTextFormatter ( m_primitiveFormatterFactory );
			// FindSerializer returns false when the section is absent, and then the step is
			// skipped without error.
			if ( reader.FindSerializer ( "Parent", serializerInfo, out serializerInfoNew ) ) {
				dbParentFormatter.Deserialize ( obj, reader, serializerInfoNew, serializationConfiguration, polymorphicFormatter );
			}


			IPrimitiveTextFormatter<Boolean> outputStatusDataFormatter       = m_primitiveFormatterFactory.CreateBooleanTextFormatter ();
			IDbTextFormatter                 dbOutputStatusFormatter         = new DbDataTextFormatter<Boolean> ( m_primitiveFormatterFactory, outputStatusDataFormatter );

			if ( reader.FindSerializer ( "OutputStatus", serializerInfo, out serializerInfoNew ) ) {
				// Deserialize returns nothing and is given the member object itself, so
				// OutputStatus is filled in place rather than replaced.
				dbOutputStatusFormatter.Deserialize ( dbObjectCasted.OutputStatus, reader, serializerInfoNew, serializationConfiguration, polymorphicFormatter );
			}


			IPrimitiveTextFormatter<LaserWavelength> laserWavelengthDataFormatter       = m_primitiveFormatterFactory.CreateEnumTextFormatter<LaserWavelength> ();
			// Unlike the other members, LaserWavelength goes through the valid-list DbData
			// formatter over an enum text formatter.
			IDbTextFormatter                         dbLaserWavelengthFormatter         = new DbDataValidListTextFormatter<LaserWavelength> ( m_primitiveFormatterFactory, laserWavelengthDataFormatter );

			if ( reader.FindSerializer ( "LaserWavelength", serializerInfo, out serializerInfoNew ) ) {
				dbLaserWavelengthFormatter.Deserialize ( dbObjectCasted.LaserWavelength, reader, serializerInfoNew, serializationConfiguration, polymorphicFormatter );
			}


			IPrimitiveTextFormatter<UInt64> frequencyDataFormatter       = m_primitiveFormatterFactory.CreateUInt64TextFormatter ();
			// This one UInt64 formatter serves both Frequency and NominalFrequency.
			IDbTextFormatter                dbFrequencyFormatter         = new DbDataTextFormatter<UInt64> ( m_primitiveFormatterFactory, frequencyDataFormatter );

			if ( reader.FindSerializer ( "Frequency", serializerInfo, out serializerInfoNew ) ) {
				dbFrequencyFormatter.Deserialize ( dbObjectCasted.Frequency, reader, serializerInfoNew, serializationConfiguration, polymorphicFormatter );
			}
			// NominalFrequency is looked up as a separate section, so either frequency can be
			// missing without affecting the other.
			if ( reader.FindSerializer ( "NominalFrequency", serializerInfo, out serializerInfoNew ) ) {
				dbFrequencyFormatter.Deserialize ( dbObjectCasted.NominalFrequency, reader, serializerInfoNew, serializationConfiguration, polymorphicFormatter );
			}
		}


		/// <summary>
		/// The same cast check as Deserialize guards the write, and the sections are written in a
		/// fixed order, each between a header and its footer.
		/// </summary>
		void IDbTextFormatter.Serialize ( object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter ) {
			DbOpConnStatisticTx dbObjectCasted = obj as DbOpConnStatisticTx;
			if ( dbObjectCasted == null ) {
				Guard.Throw ( new InvalidCastException ( String.Format ( "Could not cast {0} into DbOpConnStatisticTx", obj.GetType () ) ) );
			}

			IDbTextFormatter dbParentFormatter = new DbBaseStatisticTextFormatter ( m_primitiveFormatterFactory );
			// The header records the parent formatter's Version next to the section name. The
			// footer must follow the nested Serialize so the section is closed before the next one
			// opens.
			writer.AddSerializerHeader ( "Parent", dbParentFormatter.Version );
			dbParentFormatter.Serialize ( obj, writer, serializationConfiguration, polymorphicFormatter );
			writer.AddSerializerFooter ();


			IPrimitiveTextFormatter<Boolean> outputStatusDataFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			IDbTextFormatter dbOutputStatusFormatter = new DbDataTextFormatter<Boolean> ( m_primitiveFormatterFactory, outputStatusDataFormatter );

			writer.AddSerializerHeader ( "OutputStatus", dbOutputStatusFormatter.Version );
			dbOutputStatusFormatter.Serialize ( dbObjectCasted.OutputStatus, writer, serializationConfiguration, polymorphicFormatter );
			writer.AddSerializerFooter ();


			IPrimitiveTextFormatter<LaserWavelength> laserWavelengthDataFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<LaserWavelength>();
			IDbTextFormatter dbLaserWavelengthFormatter = new DbDataValidListTextFormatter<LaserWavelength> ( m_primitiveFormatterFactory, laserWavelengthDataFormatter );

			writer.AddSerializerHeader ( "LaserWavelength", dbLaserWavelengthFormatter.Version );
			dbLaserWavelengthFormatter.Serialize ( dbObjectCasted.LaserWavelength, writer, serializationConfiguration, polymorphicFormatter );
			writer.AddSerializerFooter ();


			IPrimitiveTextFormatter<UInt64> frequencyDataFormatter = m_primitiveFormatterFactory.CreateUInt64TextFormatter();
			IDbTextFormatter dbFrequencyFormatter = new DbDataTextFormatter<UInt64> ( m_primitiveFormatterFactory, frequencyDataFormatter );

			writer.AddSerializerHeader ( "Frequency", dbFrequencyFormatter.Version );
			dbFrequencyFormatter.Serialize ( dbObjectCasted.Frequency, writer, serializationConfiguration, polymorphicFormatter );
			writer.AddSerializerFooter ();

			// The NominalFrequency header reuses the frequency formatter, so it carries the same
			// version as Frequency.
			writer.AddSerializerHeader ( "NominalFrequency", dbFrequencyFormatter.Version );
			dbFrequencyFormatter.Serialize ( dbObjectCasted.NominalFrequency, writer, serializationConfiguration, polymorphicFormatter );
			writer.AddSerializerFooter ();
		}

		/// <summary>
		/// Constant 1. Formatters write this kind of value into section headers, as Serialize does
		/// above for each member formatter.
		/// </summary>
		public UInt32 Version {
			get {
				return 1;
			}
		}

		#endregion
	}
}
