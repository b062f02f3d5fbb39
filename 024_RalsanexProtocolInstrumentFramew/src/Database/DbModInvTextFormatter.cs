/*
 * Converts a DbModInv to and from the attribute text format used by the database layer. Serialize
 * writes a "Parent" section produced by DbObjectTextFormatter for the base object data. It then
 * writes one named section per list field, each opened by a header carrying the nested formatter's
 * version and closed by a footer. Deserialize looks up the same section names under the given
 * serializerInfo and fills the object's existing field containers. All nested formatters are
 * rebuilt from the shared primitive formatter factory on each call, so the instance holds no state
 * beyond that factory.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    public class DbModInvTextFormatter : IDbObjectTextFormatter<DbModInv>
    {
        /// <summary>
        /// Section name under which the base object data is written and looked up; Serialize and
        /// Deserialize must agree on it.
        /// </summary>
        private const string ParentSerializerName = "Parent";

        /// <summary>
        /// Shared by every nested formatter this class builds; it is set once in the constructor,
        /// which rejects null through Guard.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbModInvTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter<DbModInv> implementation

        /// <summary>
        /// Both CreateDbObject forms, and CreateObject below, return a fresh empty DbModInv; as
        /// explicit interface members they are reachable only through the interface types.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbModInv();
        }

        DbModInv IDbObjectFormatter<DbModInv>.CreateDbObject()
        {
            return new DbModInv();
        }

        #endregion

        #region IDbTextFormatter implementation

        /// <summary>
        /// The reader and serializerInfo are not consulted; the object is created empty and filled
        /// later by Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbModInv();
        }

        /// <summary>
        /// Fails with InvalidCastException through Guard when obj is not a DbModInv. The base data
        /// is read first, then each field section. Any section whose name FindSerializer does not
        /// find is skipped and its field is left as it was, so text that has fewer sections still
        /// loads.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbModInv realObj = obj as DbModInv;
            if (realObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbModInv", obj.GetType())));
            }

            // The parent section receives obj itself, so the base formatter fills the inherited
            // part of the same instance.
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(this.m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo nextSerializerInfo;

            if (reader.FindSerializer(ParentSerializerName, serializerInfo, out nextSerializerInfo))
            {
                parentFormatter.Deserialize(obj, reader, nextSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // Three-layer chain: the element formatter handles one ModuleDescriptionContainer, the
            // list formatter repeats it for each element, and the data container formatter wraps
            // the list held in the field.
            IDbTextFormatter formatter0_0 = new ModuleDescriptionContainerTextFormatter(this.m_primitiveFormatterFactory);
            IDbTextFormatter formatter0_1 = new ListContainerTextFormatter<ModuleDescriptionContainer>(this.m_primitiveFormatterFactory, formatter0_0);
            IDbTextFormatter formatter0 = new DbDataContainerTextFormatter<List<ModuleDescriptionContainer>>(this.m_primitiveFormatterFactory, formatter0_1);
            if (reader.FindSerializer("ModuleDescription", serializerInfo, out nextSerializerInfo))
            {
                // The result is not assigned back; the field object is passed in and filled in
                // place by the chain.
                formatter0.Deserialize(realObj.ModuleDescription, reader, nextSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IDbTextFormatter formatter1_0 = new SfpDeviceContainerTextFormatter(this.m_primitiveFormatterFactory);
            IDbTextFormatter formatter1_1 = new ListContainerTextFormatter<SfpDeviceContainer>(this.m_primitiveFormatterFactory, formatter1_0);
            IDbTextFormatter formatter1 = new DbDataContainerTextFormatter<List<SfpDeviceContainer>>(this.m_primitiveFormatterFactory, formatter1_1);
            if (reader.FindSerializer("SfpConnectorModule", serializerInfo, out nextSerializerInfo))
            {
                formatter1.Deserialize(realObj.SfpConnectorModule, reader, nextSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IDbTextFormatter formatter2_0 = new SoftwarePackageContainerTextFormatter(this.m_primitiveFormatterFactory);
            IDbTextFormatter formatter2_1 = new ListContainerTextFormatter<SoftwarePackageContainer>(this.m_primitiveFormatterFactory, formatter2_0);
            IDbTextFormatter formatter2 = new DbDataContainerTextFormatter<List<SoftwarePackageContainer>>(this.m_primitiveFormatterFactory, formatter2_1);
            if (reader.FindSerializer("SoftwarePackage", serializerInfo, out nextSerializerInfo))
            {
                formatter2.Deserialize(realObj.SoftwarePackage, reader, nextSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            // BoardRevision reuses the formatter2 chain built for SoftwarePackage, so it is read
            // as a list of SoftwarePackageContainer; changing that chain changes how both fields
            // are read.
            if (reader.FindSerializer("BoardRevision", serializerInfo, out nextSerializerInfo))
            {
                formatter2.Deserialize(realObj.BoardRevision, reader, nextSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IDbTextFormatter formatter3_0 = new CfpDeviceContainerTextFormatter(this.m_primitiveFormatterFactory);
            IDbTextFormatter formatter3_1 = new ListContainerTextFormatter<CfpDeviceContainer>(this.m_primitiveFormatterFactory, formatter3_0);
            IDbTextFormatter formatter3 = new DbDataContainerTextFormatter<List<CfpDeviceContainer>>(this.m_primitiveFormatterFactory, formatter3_1);
            if (reader.FindSerializer("CfpConnectorModule", serializerInfo, out nextSerializerInfo))
            {
                formatter3.Deserialize(realObj.CfpConnectorModule, reader, nextSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Fails with InvalidCastException through Guard when obj is not a DbModInv. Every section
        /// is written unconditionally in this order: Parent, ModuleDescription, SfpConnectorModule,
        /// SoftwarePackage, BoardRevision, CfpConnectorModule. The section names here must match
        /// those Deserialize searches for.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbModInv realObj = obj as DbModInv;
            if (realObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbModInv", obj.GetType())));
            }

            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(this.m_primitiveFormatterFactory);
            // Each header is paired with an AddSerializerFooter call before the next header is
            // written, which keeps every section separate.
            writer.AddSerializerHeader(ParentSerializerName, parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IDbTextFormatter formatter0_0 = new ModuleDescriptionContainerTextFormatter(this.m_primitiveFormatterFactory);
            IDbTextFormatter formatter0_1 = new ListContainerTextFormatter<ModuleDescriptionContainer>(this.m_primitiveFormatterFactory, formatter0_0);
            IDbTextFormatter formatter0 = new DbDataContainerTextFormatter<List<ModuleDescriptionContainer>>(this.m_primitiveFormatterFactory, formatter0_1);
            writer.AddSerializerHeader("ModuleDescription", formatter0.Version);
            formatter0.Serialize(realObj.ModuleDescription, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IDbTextFormatter formatter1_0 = new SfpDeviceContainerTextFormatter(this.m_primitiveFormatterFactory);
            IDbTextFormatter formatter1_1 = new ListContainerTextFormatter<SfpDeviceContainer>(this.m_primitiveFormatterFactory, formatter1_0);
            IDbTextFormatter formatter1 = new DbDataContainerTextFormatter<List<SfpDeviceContainer>>(this.m_primitiveFormatterFactory, formatter1_1);
            writer.AddSerializerHeader("SfpConnectorModule", formatter1.Version);
            formatter1.Serialize(realObj.SfpConnectorModule, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IDbTextFormatter formatter2_0 = new SoftwarePackageContainerTextFormatter(this.m_primitiveFormatterFactory);
            IDbTextFormatter formatter2_1 = new ListContainerTextFormatter<SoftwarePackageContainer>(this.m_primitiveFormatterFactory, formatter2_0);
            IDbTextFormatter formatter2 = new DbDataContainerTextFormatter<List<SoftwarePackageContainer>>(this.m_primitiveFormatterFactory, formatter2_1);
            writer.AddSerializerHeader("SoftwarePackage", formatter2.Version);
            formatter2.Serialize(realObj.SoftwarePackage, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            // Written with formatter2's version and body, matching the reuse of that chain on the
            // read side.
            writer.AddSerializerHeader("BoardRevision", formatter2.Version);
            formatter2.Serialize(realObj.BoardRevision, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IDbTextFormatter formatter3_0 = new CfpDeviceContainerTextFormatter(this.m_primitiveFormatterFactory);
            IDbTextFormatter formatter3_1 = new ListContainerTextFormatter<CfpDeviceContainer>(this.m_primitiveFormatterFactory, formatter3_0);
            IDbTextFormatter formatter3 = new DbDataContainerTextFormatter<List<CfpDeviceContainer>>(this.m_primitiveFormatterFactory, formatter3_1);
            writer.AddSerializerHeader("CfpConnectorModule", formatter3.Version);
            formatter3.Serialize(realObj.CfpConnectorModule, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Fixed at 1; the versions written into the section headers above come from the nested
        /// formatters, not from this property.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        #endregion
    }
}
