/*
 * Writes and reads a DbModInv object as a binary stream through an IDbBinaryWriter and an
 * IDbBinaryReader. Serialize first has DbObjectBinaryFormatter, built with the injected object ID,
 * write the base part. It then writes five list properties in a fixed order: ModuleDescription,
 * SfpConnectorModule, SoftwarePackage, BoardRevision and CfpConnectorModule. Each list goes
 * through a three-level stack: an element formatter, a ListContainerBinaryFormatter around it, and
 * a DbDataContainerBinaryFormatter around that. Deserialize builds the same stacks and reads the
 * parts back in the same order, because the binary calls carry no section names to locate parts
 * by.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using System;
using System.Collections.Generic;
namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    /// <summary>
    /// Holds only its two injected dependencies. Each Serialize or Deserialize call builds its
    /// formatter stacks afresh.
    /// </summary>
    public class DbModInvBinaryFormatter
        : IDbObjectBinaryFormatter<DbModInv>
    {
        #region Member Variables
        /// <summary>
        /// Used only to build DbObjectBinaryFormatter for the base part, on both the read and the
        /// write side. The list element formatters are not given it.
        /// </summary>
        readonly IDbObjectID m_dbObjectID;
        readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
        #endregion

        #region Constructors
        /// <summary>
        /// Creates an instance of the 
        /// <see cref="DbModInvBinaryFormatter"> class. 
        /// </summary>
        /// <param name="primitiveFormatterFactory">An instance of the  
        /// <see cref="IPrimitiveBinaryFormatterFactory"> interface</param>
        /// <param name="objectID">An instance of the <see cref="IDbObjectID">
        /// interface</param>
        /// <exception cref="ArgumentNullException">
        /// If the <see cref="IPrimitiveBinaryFormatterFactory"> interface 
        /// or the objectID parameter is null
        /// </exception>
        public DbModInvBinaryFormatter(
            IPrimitiveBinaryFormatterFactory primitiveFormatterFactory,
            IDbObjectID objectID 
            )
        {
            // Both dependencies are checked before either is stored, so every constructed instance
            // has two non-null members.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory,
                "primitiveFormatterFactory");

            m_dbObjectID = objectID; 
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        } 
        #endregion

        #region IDbBinaryFormatter
        /// <summary>
        /// Creates a new instance of the <see cref="DbModInv"> object.
        /// </summary>
		/// <returns>
        /// A new instance of the <see cref="DbModInv"> object
        /// </returns>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbModInv();
        }
        DbModInv IDbObjectFormatter<DbModInv>.CreateDbObject()
        {
            return new DbModInv();
        }
        /// <summary>
        /// The reader is not used. An empty DbModInv is returned, and its content comes from a
        /// later Deserialize call on that object.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(
            IDbBinaryReader reader)
        {
            return new DbModInv();
        }

        /// <summary>
        /// Reads strictly in sequence. The calls below must stay in the same order as in Serialize,
        /// because each part is found only by its position after the previous one.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            // A wrong object type is passed to Guard.Throw as an InvalidCastException that names
            // the actual type.
            var dbObj = obj as DbModInv;
            if (null == dbObj)
            {
                Guard.Throw(new InvalidCastException(
                    string.Format("Could not cast {0} into DbModInv", obj.GetType())));
            }

            // The base object's fields come first in the stream, so the parent formatter has to
            // run before any list is read.
            IDbBinaryFormatter parentFormatter =
                new DbObjectBinaryFormatter(m_primitiveFormatterFactory,
                                            m_dbObjectID);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration,
                                        polymorphicFormatter);
            // The stack is built from the inside out. The ModuleDescriptionContainer element
            // formatter is handed to the list formatter, which is in turn handed to the
            // data-container formatter for List<ModuleDescriptionContainer>. Only the outermost
            // formatter is called.
            IDbBinaryFormatter moduleDescriptionContainerFormatter =
                new ModuleDescriptionContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter listContainerFormatterForModuleDescriptionContainer =
                new ListContainerBinaryFormatter<ModuleDescriptionContainer>(m_primitiveFormatterFactory,
                                                                                   moduleDescriptionContainerFormatter);
            IDbBinaryFormatter dbDataContainerFormatterForModuleDescription = 
                new DbDataContainerBinaryFormatter<List<ModuleDescriptionContainer>>(m_primitiveFormatterFactory,
                                                                   listContainerFormatterForModuleDescriptionContainer);
            // Nothing is assigned back. The outer formatter fills the object that
            // dbObj.ModuleDescription refers to.
            dbDataContainerFormatterForModuleDescription.Deserialize(dbObj.ModuleDescription, reader,
                                                                       serializationConfiguration,
                                                                       polymorphicFormatter);
            // The same three-level stack, with SfpDeviceContainer as the element type, for
            // SfpConnectorModule.
            IDbBinaryFormatter sfpDeviceContainerFormatter =
                new SfpDeviceContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter listContainerFormatterForSfpDeviceContainer =
                new ListContainerBinaryFormatter<SfpDeviceContainer>(m_primitiveFormatterFactory,
                                                                                   sfpDeviceContainerFormatter);
            IDbBinaryFormatter dbDataContainerFormatterForSfpConnectorModule =
                new DbDataContainerBinaryFormatter<List<SfpDeviceContainer>>(m_primitiveFormatterFactory,
                                                                   listContainerFormatterForSfpDeviceContainer);
            dbDataContainerFormatterForSfpConnectorModule.Deserialize(dbObj.SfpConnectorModule, reader,
                                                                   serializationConfiguration,
                                                                   polymorphicFormatter);
            // This stack is used twice: for SoftwarePackage and for BoardRevision.
            IDbBinaryFormatter softwarePackageContainerFormatter =
                new SoftwarePackageContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter listContainerFormatterForSoftwarePackageContainer =
                new ListContainerBinaryFormatter<SoftwarePackageContainer>(m_primitiveFormatterFactory,
                                                                                   softwarePackageContainerFormatter);
            IDbBinaryFormatter dbDataContainerFormatterForSoftwarePackage =
                new DbDataContainerBinaryFormatter<List<SoftwarePackageContainer>>(m_primitiveFormatterFactory,
                                                                   listContainerFormatterForSoftwarePackageContainer);
            dbDataContainerFormatterForSoftwarePackage.Deserialize(dbObj.SoftwarePackage, reader,
                                                                   serializationConfiguration,
                                                                   polymorphicFormatter);
            // BoardRevision is read with the SoftwarePackage stack straight after SoftwarePackage.
            // Its stored form is therefore a data container of a list of SoftwarePackageContainer.
            dbDataContainerFormatterForSoftwarePackage.Deserialize(dbObj.BoardRevision, reader,
                                                                   serializationConfiguration,
                                                                   polymorphicFormatter);
            // The CfpDeviceContainer stack is built last, because CfpConnectorModule is the final
            // part of the stream.
            IDbBinaryFormatter cfpDeviceContainerFormatter =
                new CfpDeviceContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter listContainerFormatterForCfpDeviceContainer =
                new ListContainerBinaryFormatter<CfpDeviceContainer>(m_primitiveFormatterFactory,
                                                                                   cfpDeviceContainerFormatter);
            IDbBinaryFormatter dbDataContainerFormatterForCfpConnectorModule =
                new DbDataContainerBinaryFormatter<List<CfpDeviceContainer>>(m_primitiveFormatterFactory,
                                                                   listContainerFormatterForCfpDeviceContainer);
            // CfpConnectorModule is read last, matching its position in Serialize.
            dbDataContainerFormatterForCfpConnectorModule.Deserialize(dbObj.CfpConnectorModule, reader,
                                                                   serializationConfiguration,
                                                                   polymorphicFormatter);
        }

        /// <summary>
        /// Writes the base part and then the five lists, with no names or version markers between
        /// them, so only position identifies each part.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            // The same type check as in Deserialize, applied before anything is written.
            var dbObj = obj as DbModInv;
            if (null == dbObj)
            {
                Guard.Throw(new InvalidCastException(
                    string.Format("Could not cast {0} into DbModInv", obj.GetType())));
            }

            IDbBinaryFormatter parentFormatter =
                new DbObjectBinaryFormatter(m_primitiveFormatterFactory,
                                            m_dbObjectID);
            // The base fields are written first, mirroring the first step of Deserialize.
            parentFormatter.Serialize(obj, writer, serializationConfiguration,
                                      polymorphicFormatter);
            IDbBinaryFormatter moduleDescriptionContainerFormatter =
                new ModuleDescriptionContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter listContainerFormatterForModuleDescriptionContainer =
                new ListContainerBinaryFormatter<ModuleDescriptionContainer>(m_primitiveFormatterFactory,
                                                                                   moduleDescriptionContainerFormatter);
            IDbBinaryFormatter dbDataContainerFormatterForModuleDescription = 
                new DbDataContainerBinaryFormatter<List<ModuleDescriptionContainer>>(m_primitiveFormatterFactory,
                                                                   listContainerFormatterForModuleDescriptionContainer);
            // The stacks here are rebuilt exactly as in Deserialize. Changing an element formatter
            // on only one side would leave the reader interpreting bytes with a layout other than
            // the one written.
            dbDataContainerFormatterForModuleDescription.Serialize(dbObj.ModuleDescription, writer,
                                                                       serializationConfiguration,
                                                                       polymorphicFormatter);
            IDbBinaryFormatter sfpDeviceContainerFormatter =
                new SfpDeviceContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter listContainerFormatterForSfpDeviceContainer =
                new ListContainerBinaryFormatter<SfpDeviceContainer>(m_primitiveFormatterFactory,
                                                                                   sfpDeviceContainerFormatter);
            IDbBinaryFormatter dbDataContainerFormatterForSfpConnectorModule =
                new DbDataContainerBinaryFormatter<List<SfpDeviceContainer>>(m_primitiveFormatterFactory,
                                                                   listContainerFormatterForSfpDeviceContainer);
            // SfpConnectorModule follows ModuleDescription, the same second position Deserialize
            // expects.
            dbDataContainerFormatterForSfpConnectorModule.Serialize(dbObj.SfpConnectorModule, writer,
                                                                   serializationConfiguration,
                                                                   polymorphicFormatter);
            IDbBinaryFormatter softwarePackageContainerFormatter =
                new SoftwarePackageContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter listContainerFormatterForSoftwarePackageContainer =
                new ListContainerBinaryFormatter<SoftwarePackageContainer>(m_primitiveFormatterFactory,
                                                                                   softwarePackageContainerFormatter);
            IDbBinaryFormatter dbDataContainerFormatterForSoftwarePackage =
                new DbDataContainerBinaryFormatter<List<SoftwarePackageContainer>>(m_primitiveFormatterFactory,
                                                                   listContainerFormatterForSoftwarePackageContainer);
            dbDataContainerFormatterForSoftwarePackage.Serialize(dbObj.SoftwarePackage, writer,
                                                                   serializationConfiguration,
                                                                   polymorphicFormatter);
            // BoardRevision goes through the SoftwarePackage formatter stack, the same one
            // Deserialize uses to read it.
            dbDataContainerFormatterForSoftwarePackage.Serialize(dbObj.BoardRevision, writer,
                                                                   serializationConfiguration,
                                                                   polymorphicFormatter);
            IDbBinaryFormatter cfpDeviceContainerFormatter =
                new CfpDeviceContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter listContainerFormatterForCfpDeviceContainer =
                new ListContainerBinaryFormatter<CfpDeviceContainer>(m_primitiveFormatterFactory,
                                                                                   cfpDeviceContainerFormatter);
            IDbBinaryFormatter dbDataContainerFormatterForCfpConnectorModule =
                new DbDataContainerBinaryFormatter<List<CfpDeviceContainer>>(m_primitiveFormatterFactory,
                                                                   listContainerFormatterForCfpDeviceContainer);
            // This is the last write. A property added to DbModInv needs a matching step at the
            // same position in Deserialize.
            dbDataContainerFormatterForCfpConnectorModule.Serialize(dbObj.CfpConnectorModule, writer,
                                                                   serializationConfiguration,
                                                                   polymorphicFormatter);
        }
        #endregion
    }
}
