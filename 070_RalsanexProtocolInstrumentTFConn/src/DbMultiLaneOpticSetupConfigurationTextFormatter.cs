/*
 * Converts a DbMultiLaneOpticSetupConfiguration to and from the attribute-based text form.
 * Serialize wraps each part in a named section that opens with a header carrying the writing
 * formatter's version and closes with a footer. The sections are Parent for the generic
 * DbObjectTextFormatter data, then GearBox, TransceiverType and RemoteCxpTransceiverType, each a
 * valid-list of an enum in text form. Deserialize looks those sections up by name under the given
 * serializerInfo. A missing section is skipped, and the matching member keeps whatever the target
 * already held.
 */
namespace Ralsanex.Protocol.Instrument.TFConnector
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;

    public class DbMultiLaneOpticSetupConfigurationTextFormatter :
            IDbObjectTextFormatter<DbMultiLaneOpticSetupConfiguration>
    {
        public DbMultiLaneOpticSetupConfigurationTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter implementation

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbMultiLaneOpticSetupConfiguration();
        }

        DbMultiLaneOpticSetupConfiguration IDbObjectFormatter<DbMultiLaneOpticSetupConfiguration>.CreateDbObject()
        {
            return new DbMultiLaneOpticSetupConfiguration();
        }

        #endregion

        #region IDbTextFormatter implementation

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbMultiLaneOpticSetupConfiguration();
        }

        /// <summary>
        /// The target is normally the fresh object from CreateObject, so a section absent from the
        /// text leaves that member in its newly constructed state.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj,
		    AttributeReader reader,
		    AttributeReader.SerializerInfo serializerInfo,
		    IDbSerializationConfiguration serializationConfiguration,
		    IPolymorphicFormatter polymorphicFormatter)
		{
            var target = obj as DbMultiLaneOpticSetupConfiguration;
            if (target == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMultiLaneOpticSetupConfiguration", obj.GetType())));
            }
            IDbTextFormatter baseFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo childInfo;
            // The base data lives in the Parent section; FindSerializer sets childInfo for that
            // section only when it is found.
            if (reader.FindSerializer("Parent", serializerInfo, out childInfo))
            {
                baseFormatter.Deserialize(obj,reader,childInfo,serializationConfiguration,polymorphicFormatter);
            }

			var gearBoxValueFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ConnectorLaneConfiguration>();
			IDbTextFormatter gearBoxMemberFormatter = new DbDataValidListTextFormatter<ConnectorLaneConfiguration>(m_primitiveFormatterFactory, gearBoxValueFormatter);
			if (reader.FindSerializer("GearBox", serializerInfo, out childInfo))
			{
				gearBoxMemberFormatter.Deserialize(target.GearBox, reader, childInfo, serializationConfiguration, polymorphicFormatter);
			}
			var transceiverTypeValueFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<MultiLaneOpticConnectorType>();
			IDbTextFormatter transceiverTypeMemberFormatter = new DbDataValidListTextFormatter<MultiLaneOpticConnectorType>(m_primitiveFormatterFactory, transceiverTypeValueFormatter);
			if (reader.FindSerializer("TransceiverType", serializerInfo, out childInfo))
			{
				transceiverTypeMemberFormatter.Deserialize(target.TransceiverType, reader, childInfo, serializationConfiguration, polymorphicFormatter);
			}
			// childInfo is overwritten by each FindSerializer call. The single transceiver
			// formatter reads both the local and the remote CXP field.
			if (reader.FindSerializer("RemoteCxpTransceiverType", serializerInfo, out childInfo))
			{
				transceiverTypeMemberFormatter.Deserialize(target.RemoteCxpTransceiverType, reader, childInfo, serializationConfiguration, polymorphicFormatter);
			}
		}

		void IDbTextFormatter.Serialize(object obj,
		    AttributeWriter writer,
		    IDbSerializationConfiguration serializationConfiguration,
		    IPolymorphicFormatter polymorphicFormatter)
		{
            var target = obj as DbMultiLaneOpticSetupConfiguration;
            if (target == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMultiLaneOpticSetupConfiguration", obj.GetType())));
            }
            IDbTextFormatter baseFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The section names written here are the ones Deserialize searches for. Renaming one
            // on only one side makes that part silently skipped when reading.
            writer.AddSerializerHeader("Parent", baseFormatter.Version);
            baseFormatter.Serialize(obj,writer,serializationConfiguration,polymorphicFormatter);
            writer.AddSerializerFooter();

			var gearBoxValueFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ConnectorLaneConfiguration>();
			IDbTextFormatter gearBoxMemberFormatter = new DbDataValidListTextFormatter<ConnectorLaneConfiguration>(m_primitiveFormatterFactory, gearBoxValueFormatter);
			writer.AddSerializerHeader("GearBox", gearBoxMemberFormatter.Version);
			gearBoxMemberFormatter.Serialize(target.GearBox, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			var transceiverTypeValueFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<MultiLaneOpticConnectorType>();
			IDbTextFormatter transceiverTypeMemberFormatter = new DbDataValidListTextFormatter<MultiLaneOpticConnectorType>(m_primitiveFormatterFactory, transceiverTypeValueFormatter);
			writer.AddSerializerHeader("TransceiverType", transceiverTypeMemberFormatter.Version);
			transceiverTypeMemberFormatter.Serialize(target.TransceiverType, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			// The remote CXP transceiver type gets its own section name but reuses the transceiver
			// formatter and therefore its version.
			writer.AddSerializerHeader("RemoteCxpTransceiverType", transceiverTypeMemberFormatter.Version);
			transceiverTypeMemberFormatter.Serialize(target.RemoteCxpTransceiverType, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}
        #endregion

        #region Version
		/// <summary>
		/// Reports 1 as this formatter's version. Within this class, the section headers carry the
		/// child formatters' Version values, not this one.
		/// </summary>
		public uint Version
		{
			get
			{
				return 1;
			}
		}
        #endregion

		#region Members
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
		#endregion
    }
}
