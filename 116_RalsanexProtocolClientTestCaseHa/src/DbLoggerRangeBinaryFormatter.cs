/*
 * Writes and reads a DbLoggerRange as a fixed sequence: the base object fields first, then the
 * entry list, then the time mode, then the sorting mode. Deserialize reads in the same order
 * Serialize writes, so a change to one has to be mirrored in the other. Every call builds its
 * sub-formatters anew from the stored factory, and the list formatter is handed the caller's
 * polymorphic formatter. The create methods hand out an empty DbLoggerRange, whose fields
 * Deserialize then fills in place.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Client.TestCaseHandler{
    
    /// <summary>
    /// <see cref="IDbLoggerRange"/>
    /// </summary>
    public class DbLoggerRangeBinaryFormatter : IDbObjectBinaryFormatter<DbLoggerRange>
    {
        /// <summary>
        /// Source of every sub-formatter. The constructor rejects null.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
        
        public DbLoggerRangeBinaryFormatter(
            IPrimitiveBinaryFormatterFactory primitiveFormatterFactory
        )
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbLoggerRange();
        }

        DbLoggerRange IDbObjectFormatter<DbLoggerRange>.CreateDbObject()
        {
            return new DbLoggerRange();
        }

        /// <summary>
        /// The reader is not used here; the content is read later by Deserialize into this
        /// instance.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbLoggerRange();
        }

        void IDbBinaryFormatter.Deserialize(
            object obj, 
            IDbBinaryReader reader,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            // Any object other than a DbLoggerRange raises InvalidCastException through
            // Guard.Throw.
            var dbLoggerRange = obj as DbLoggerRange;
            if (dbLoggerRange == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbLoggerRange", obj.GetType())));
            }
            
            // The base DbObject fields come first in the stream.
            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(
                m_primitiveFormatterFactory);
    
            dbObjectFormatter.Deserialize(
                obj, 
                reader, 
                serializationConfiguration, 
                polymorphicFormatter);
        			
			// The list formatter handles the entries and is wrapped by the DbData container
			// formatter that covers the Range field.
			IDbBinaryFormatter listContainerBinaryFormatter = new ListContainerBinaryFormatter<LogEventContainer>(
            	m_primitiveFormatterFactory,
            	polymorphicFormatter); 
        	IDbBinaryFormatter dbDataContainerBinaryFormatterList =  
        		new DbDataContainerBinaryFormatter<System.Collections.Generic.List<LogEventContainer>>(
            		m_primitiveFormatterFactory,
            		listContainerBinaryFormatter);
            		
        	dbDataContainerBinaryFormatterList.Deserialize(
        		dbLoggerRange.Range, reader, serializationConfiguration, polymorphicFormatter);
			// Each mode is encoded by the factory's enum-byte formatter and wrapped in the
			// valid-list formatter for its DbDataValidList field.
			IPrimitiveBinaryFormatter<TimeMode> formatterTimeMode = 
				m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TimeMode>();
			IDbBinaryFormatter dbDataValidListBinaryFormatterTimeMode = 
				new DbDataValidListBinaryFormatter<TimeMode>(m_primitiveFormatterFactory, formatterTimeMode);
				
			dbDataValidListBinaryFormatterTimeMode.Deserialize(
				dbLoggerRange.TimeMode, reader, serializationConfiguration, polymorphicFormatter);
			IPrimitiveBinaryFormatter<SortingMode> formatterSortingMode = 
				m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SortingMode>();
			IDbBinaryFormatter dbDataValidListBinaryFormatterSortingMode = 
				new DbDataValidListBinaryFormatter<SortingMode>(m_primitiveFormatterFactory, formatterSortingMode);
				
			// The sorting mode is read last, matching its position in Serialize.
			dbDataValidListBinaryFormatterSortingMode.Deserialize(
				dbLoggerRange.SortingMode, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(
            object obj, 
            IDbBinaryWriter writer,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            // Same type check as Deserialize.
            var dbLoggerRange = obj as DbLoggerRange;
            if (dbLoggerRange == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbLoggerRange", obj.GetType())));
            }
            
            // The write order below must stay the same as the read order in Deserialize: base,
            // range, time mode, sorting mode.
            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(
                m_primitiveFormatterFactory);
    
            dbObjectFormatter.Serialize(
                obj, 
                writer, 
                serializationConfiguration, 
                polymorphicFormatter);
        			
			IDbBinaryFormatter listContainerBinaryFormatter = new ListContainerBinaryFormatter<LogEventContainer>(
            	m_primitiveFormatterFactory,
            	polymorphicFormatter); 
        	IDbBinaryFormatter dbDataContainerBinaryFormatterList =  
        		new DbDataContainerBinaryFormatter<System.Collections.Generic.List<LogEventContainer>>(
            		m_primitiveFormatterFactory,
            		listContainerBinaryFormatter);
            		
        	// The entry list is written before the two modes.
        	dbDataContainerBinaryFormatterList.Serialize(
        		dbLoggerRange.Range, writer, serializationConfiguration, polymorphicFormatter);
			IPrimitiveBinaryFormatter<TimeMode> formatterTimeMode = 
				m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TimeMode>();
			IDbBinaryFormatter dbDataValidListBinaryFormatterTimeMode = 
				new DbDataValidListBinaryFormatter<TimeMode>(m_primitiveFormatterFactory, formatterTimeMode);
				
			dbDataValidListBinaryFormatterTimeMode.Serialize(
				dbLoggerRange.TimeMode, writer, serializationConfiguration, polymorphicFormatter);
			IPrimitiveBinaryFormatter<SortingMode> formatterSortingMode = 
				m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SortingMode>();
			IDbBinaryFormatter dbDataValidListBinaryFormatterSortingMode = 
				new DbDataValidListBinaryFormatter<SortingMode>(m_primitiveFormatterFactory, formatterSortingMode);
				
			// The sorting mode is written last.
			dbDataValidListBinaryFormatterSortingMode.Serialize(
				dbLoggerRange.SortingMode, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
