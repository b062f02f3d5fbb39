/*
 * Converts a DbOpticalConnectorThresholdInjection to and from the text attribute format in two
 * named sections. The Parent section is delegated to DbBaseThresholdInjectionTextFormatter on the
 * same object. The Thresholds section holds a dictionary whose keys are OpticalThreshold enum text
 * and whose values are DbData<ThresholdContainer>. Deserialize processes a section only if it is
 * found, so a missing one leaves the object unchanged. Formatters are rebuilt from the stored
 * factory on each call.
 */
using System;

using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFConnector {
	public class DbOpticalConnectorThresholdInjectionTextFormatter
		:
		IDbObjectTextFormatter<DbOpticalConnectorThresholdInjection> {
		/// <summary>
		/// Set once in the constructor after a null check, and it is the only state kept between
		/// calls.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory  m_primitiveFormatterFactory;

		public DbOpticalConnectorThresholdInjectionTextFormatter ( IPrimitiveTextFormatterFactory primitiveFormatterFactory ) {
			Guard.ThrowIfParamNull ( primitiveFormatterFactory, "primitiveFormatterFactory" );
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#region IDbObjectFormatter Members

		IDbObject IDbObjectFormatter.CreateDbObject () {
			return new DbOpticalConnectorThresholdInjection ();
		}

		DbOpticalConnectorThresholdInjection IDbObjectFormatter<DbOpticalConnectorThresholdInjection>.CreateDbObject () {
			return new DbOpticalConnectorThresholdInjection ();
		}

		#endregion

		#region IDbTextFormatter Members

		/// <summary>
		/// The reader and serializerInfo are ignored; Deserialize fills the new empty object
		/// afterwards.
		/// </summary>
		object IDbTextFormatter.CreateObject ( AttributeReader reader, AttributeReader.SerializerInfo serializerInfo ) {
			return new DbOpticalConnectorThresholdInjection ();
		}

		void IDbTextFormatter.Deserialize ( object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter ) {
			AttributeReader.SerializerInfo serializerInfoNew;

			// A wrong type ends in an InvalidCastException through Guard.Throw before anything is
			// read.
			DbOpticalConnectorThresholdInjection dbObjectCasted = obj as DbOpticalConnectorThresholdInjection;
			if ( dbObjectCasted == null ) {
				Guard.Throw ( new InvalidCastException ( String.Format ( "Could not cast {0} into DbOpticalConnectorThresholdInjection", obj.GetType () ) ) );
			}
			IDbTextFormatter dbParentFormatter = new DbBaseThresholdInjectionTextFormatter ( m_primitiveFormatterFactory );
			// The parent formatter works on the same obj, filling the inherited
			// threshold-injection fields.
			if ( reader.FindSerializer ( "Parent", serializerInfo, out serializerInfoNew ) ) {
				dbParentFormatter.Deserialize ( obj, reader, serializerInfoNew, serializationConfiguration, polymorphicFormatter );
			}


			// The layers match Serialize below: the container formatter is wrapped by the DbData
			// formatter, then keyed by enum text in the dictionary formatter.
			IDbTextFormatter dbThresholdContainerValueFormatter  = new ThresholdContainerTextFormatter ( m_primitiveFormatterFactory );
			IDbTextFormatter dbThresholdContainerDataFormatter = new DbDataContainerTextFormatter<ThresholdContainer> ( m_primitiveFormatterFactory, dbThresholdContainerValueFormatter );
			IPrimitiveTextFormatter<OpticalThreshold> opticalThresholdFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<OpticalThreshold>();
			IDbTextFormatter dbThresholdContainerFormatter = new DictionaryContainerTextFormatter<OpticalThreshold, DbData<ThresholdContainer>> ( m_primitiveFormatterFactory, opticalThresholdFormatter, dbThresholdContainerDataFormatter );

			// Without a Thresholds section, the existing dictionary is left untouched.
			if ( reader.FindSerializer ( "Thresholds", serializerInfo, out serializerInfoNew ) ) {
				dbThresholdContainerFormatter.Deserialize ( dbObjectCasted.Thresholds, reader, serializerInfoNew, serializationConfiguration, polymorphicFormatter );
			}
		}


		void IDbTextFormatter.Serialize ( object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter ) {
			DbOpticalConnectorThresholdInjection dbObjectCasted = obj as DbOpticalConnectorThresholdInjection;
			if ( dbObjectCasted == null ) {
				Guard.Throw ( new InvalidCastException ( String.Format ( "Could not cast {0} into DbOpticalConnectorThresholdInjection", obj.GetType () ) ) );
			}

			IDbTextFormatter dbParentFormatter = new DbBaseThresholdInjectionTextFormatter ( m_primitiveFormatterFactory );
			// The Parent section is written first and closed by its footer before Thresholds
			// opens.
			writer.AddSerializerHeader ( "Parent", dbParentFormatter.Version );
			dbParentFormatter.Serialize ( obj, writer, serializationConfiguration, polymorphicFormatter );
			writer.AddSerializerFooter ();


			IDbTextFormatter dbThresholdContainerValueFormatter = new ThresholdContainerTextFormatter ( m_primitiveFormatterFactory );
			IDbTextFormatter dbThresholdContainerDataFormatter  = new DbDataContainerTextFormatter<ThresholdContainer> ( m_primitiveFormatterFactory, dbThresholdContainerValueFormatter );
			IPrimitiveTextFormatter<OpticalThreshold> opticalThresholdFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<OpticalThreshold> ();
			IDbTextFormatter dbThresholdContainerFormatter = new DictionaryContainerTextFormatter<OpticalThreshold, DbData<ThresholdContainer>> ( m_primitiveFormatterFactory, opticalThresholdFormatter, dbThresholdContainerDataFormatter );
			// The header version comes from the dictionary formatter, the outermost layer of the
			// chain.
			writer.AddSerializerHeader ( "Thresholds", dbThresholdContainerFormatter.Version );
			dbThresholdContainerFormatter.Serialize ( dbObjectCasted.Thresholds, writer, serializationConfiguration, polymorphicFormatter );
			writer.AddSerializerFooter ();
		}

		/// <summary>
		/// Constant 1. Formatters put this kind of value into section headers, as done above for
		/// each nested formatter.
		/// </summary>
		public UInt32 Version {
			get {
				return 1;
			}
		}

		#endregion
	}
}
