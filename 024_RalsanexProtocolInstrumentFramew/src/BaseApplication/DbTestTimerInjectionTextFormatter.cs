/*
 * Reads and writes a DbTestTimerInjection as named text sections. Serialize first writes the base
 * object part under "Parent" using DbObjectTextFormatter, then one header/footer section per
 * field. It uses a data formatter chosen by type: boolean for the three status flags, Int64 for
 * start and stop times, a valid-range UInt32 formatter for the user-defined duration, a
 * valid-range enum formatter for Duration and a plain enum formatter for TimerState. Deserialize
 * looks up each section by name and fills only the fields whose section is found, so a missing
 * section leaves that field as the fresh object had it. Only the primitive factory is held; every
 * other formatter is created anew on each call.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public class DbTestTimerInjectionTextFormatter : IDbObjectTextFormatter<DbTestTimerInjection>
    {
        #region members

        /// <summary>
        /// The only state; every per-field formatter in both directions is built from this factory.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        #endregion

        #region construction

        public DbTestTimerInjectionTextFormatter( IPrimitiveTextFormatterFactory primitiveFormatterFactory )
        {
            // A null factory is rejected here, so both Serialize and Deserialize can use it
            // without checks.
            Guard.ThrowIfParamNull( primitiveFormatterFactory, "primitiveFormatterFactory" );

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion

        #region IDbObjectTextFormatter Members

        /// <summary>
        /// Fixed at 1 for this formatter.
        /// </summary>
        public uint Version { get { return 1; } }

        #endregion

        #region IDbObjectFormatter Members

        /// <summary>
        /// Both CreateDbObject variants return a new, unfilled instance; the generic one just
        /// avoids a cast for typed callers.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject() { return new DbTestTimerInjection(); }

        DbTestTimerInjection IDbObjectFormatter<DbTestTimerInjection>.CreateDbObject() { return new DbTestTimerInjection(); }

        #endregion

        #region IDbTextFormatter Members

        /// <summary>
        /// The reader and serializer info are ignored; the object is filled later by Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject( AttributeReader reader, AttributeReader.SerializerInfo serializerInfo ) { return new DbTestTimerInjection(); }

        void IDbTextFormatter.Deserialize( object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter )
        {
            // A wrong type gives an InvalidCastException naming the actual type; a null obj
            // instead fails in obj.GetType() with a NullReferenceException.
            DbTestTimerInjection dbObj = obj as DbTestTimerInjection;
            if ( dbObj == null )
            {
                Guard.Throw( new InvalidCastException( String.Format( "Could not cast {0} into DbTestTimerInjection", obj.GetType() ) ) );
            }

            // Base object data is delegated to this formatter and lives in its own "Parent"
            // section, matching what Serialize writes first.
            IDbTextFormatter objectFormatter = new DbObjectTextFormatter( m_primitiveFormatterFactory );

            // Reused as the out target for every lookup below; its value only counts when
            // FindSerializer returns true.
            AttributeReader.SerializerInfo childInfo;
            if ( reader.FindSerializer( "Parent", serializerInfo, out childInfo ) )
            {
                // obj and dbObj are the same reference, so the base part and the fields below fill
                // one object.
                objectFormatter.Deserialize( obj, reader, childInfo, serializationConfiguration, polymorphicFormatter );
            }

            IPrimitiveTextFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            // One boolean formatter serves all three status sections, since they share a type and
            // formatter kind.
            IDbTextFormatter dataFormatter = new DbDataTextFormatter<bool>( m_primitiveFormatterFactory, booleanFormatter );

            if ( reader.FindSerializer( "StartTimeStatus", serializerInfo, out childInfo ) )
            {
                // The field's data member is passed as the target object, and the section's
                // contents are read into it.
                dataFormatter.Deserialize( dbObj.StartTimeStatus, reader, childInfo, serializationConfiguration, polymorphicFormatter );
            }

            if ( reader.FindSerializer( "StopTimeStatus", serializerInfo, out childInfo ) )
            {
                dataFormatter.Deserialize( dbObj.StopTimeStatus, reader, childInfo, serializationConfiguration, polymorphicFormatter );
            }

            if ( reader.FindSerializer( "DurationStatus", serializerInfo, out childInfo ) )
            {
                dataFormatter.Deserialize( dbObj.DurationStatus, reader, childInfo, serializationConfiguration, polymorphicFormatter );
            }

            // Start and stop times are both signed 64-bit second counts and share one formatter.
            IPrimitiveTextFormatter<long> int64Formatter = m_primitiveFormatterFactory.CreateInt64TextFormatter();
            IDbTextFormatter dataInt64Formatter = new DbDataTextFormatter<long>( m_primitiveFormatterFactory, int64Formatter );

            if ( reader.FindSerializer( "StartTimeInUTCSeconds", serializerInfo, out childInfo ) )
            {
                dataInt64Formatter.Deserialize( dbObj.StartTimeInUTCSeconds, reader, childInfo, serializationConfiguration, polymorphicFormatter );
            }

            if ( reader.FindSerializer( "StopTimeInUTCSeconds", serializerInfo, out childInfo ) )
            {
                dataInt64Formatter.Deserialize( dbObj.StopTimeInUTCSeconds, reader, childInfo, serializationConfiguration, polymorphicFormatter );
            }

            IPrimitiveTextFormatter<uint> uint32Formatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            // The valid-range variant is used here and for Duration, while the other fields use
            // the plain variant; Serialize makes the same choice per name, and both sides must
            // change together so each section is read by the kind of formatter that wrote it.
            IDbTextFormatter dataUInt32Formatter = new DbDataValidRangeTextFormatter<uint>( m_primitiveFormatterFactory, uint32Formatter );

            if ( reader.FindSerializer( "UserDefinedDurationInSeconds", serializerInfo, out childInfo ) )
            {
                dataUInt32Formatter.Deserialize( dbObj.UserDefinedDurationInSeconds, reader, childInfo, serializationConfiguration, polymorphicFormatter );
            }


            IPrimitiveTextFormatter<TestTimerInjectionPredefinedDuration> testTimerInjectionPredefinedDurationFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TestTimerInjectionPredefinedDuration>();
            IDbTextFormatter testTimerInjectionPredefinedDurationDataFormatter = new DbDataValidRangeTextFormatter<TestTimerInjectionPredefinedDuration>( m_primitiveFormatterFactory, testTimerInjectionPredefinedDurationFormatter );

            if ( reader.FindSerializer( "Duration", serializerInfo, out childInfo ) )
            {
                testTimerInjectionPredefinedDurationDataFormatter.Deserialize( dbObj.Duration, reader, childInfo, serializationConfiguration, polymorphicFormatter );
            }


            // TimerState is read here and written in Serialize, but the controller sends no
            // command for it.
            IPrimitiveTextFormatter<DelayedTestActivationTimerState> delayedTestActivationTimerStateFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<DelayedTestActivationTimerState>();
            IDbTextFormatter delayedTestActivationTimerStateDataFormatter = new DbDataTextFormatter<DelayedTestActivationTimerState>( m_primitiveFormatterFactory, delayedTestActivationTimerStateFormatter );

            if ( reader.FindSerializer( "TimerState", serializerInfo, out childInfo ) )
            {
                delayedTestActivationTimerStateDataFormatter.Deserialize( dbObj.TimerState, reader, childInfo, serializationConfiguration, polymorphicFormatter );
            }
        }

        /// <summary>
        /// Writes sections in a fixed order (Parent, StartTimeStatus, StopTimeStatus,
        /// DurationStatus, StartTimeInUTCSeconds, StopTimeInUTCSeconds,
        /// UserDefinedDurationInSeconds, Duration, TimerState), each opened with its name and the
        /// formatter's Version and closed by a footer.
        /// </summary>
        void IDbTextFormatter.Serialize( object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter )
        {
            DbTestTimerInjection dbObj = obj as DbTestTimerInjection;
            // Same type check as Deserialize, done before anything is written so a wrong object
            // leaves the writer untouched.
            if ( dbObj == null )
            {
                Guard.Throw( new InvalidCastException( String.Format( "Could not cast {0} into DbTestTimerInjection", obj.GetType() ) ) );
            }

            IDbTextFormatter objectFormatter = new DbObjectTextFormatter( m_primitiveFormatterFactory );
            // The header records the base formatter's Version next to the name; each
            // AddSerializerHeader must be matched by the AddSerializerFooter after its Serialize
            // call, or later sections would nest inside it.
            writer.AddSerializerHeader( "Parent", objectFormatter.Version );
            objectFormatter.Serialize( obj, writer, serializationConfiguration, polymorphicFormatter );
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter dataFormatter = new DbDataTextFormatter<bool>( m_primitiveFormatterFactory, booleanFormatter );

            writer.AddSerializerHeader( "StartTimeStatus", dataFormatter.Version );
            dataFormatter.Serialize( dbObj.StartTimeStatus, writer, serializationConfiguration, polymorphicFormatter );
            writer.AddSerializerFooter();

            writer.AddSerializerHeader( "StopTimeStatus", dataFormatter.Version );
            dataFormatter.Serialize( dbObj.StopTimeStatus, writer, serializationConfiguration, polymorphicFormatter );
            writer.AddSerializerFooter();

            writer.AddSerializerHeader( "DurationStatus", dataFormatter.Version );
            dataFormatter.Serialize( dbObj.DurationStatus, writer, serializationConfiguration, polymorphicFormatter );
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<long> int64Formatter = m_primitiveFormatterFactory.CreateInt64TextFormatter();
            IDbTextFormatter dataInt64Formatter = new DbDataTextFormatter<long>( m_primitiveFormatterFactory, int64Formatter );

            writer.AddSerializerHeader( "StartTimeInUTCSeconds", dataInt64Formatter.Version );
            dataInt64Formatter.Serialize( dbObj.StartTimeInUTCSeconds, writer, serializationConfiguration, polymorphicFormatter );
            writer.AddSerializerFooter();

            writer.AddSerializerHeader( "StopTimeInUTCSeconds", dataInt64Formatter.Version );
            dataInt64Formatter.Serialize( dbObj.StopTimeInUTCSeconds, writer, serializationConfiguration, polymorphicFormatter );
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<uint> uint32Formatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            // Must stay the valid-range variant to match the formatter Deserialize uses for this
            // name.
            IDbTextFormatter dataUInt32Formatter = new DbDataValidRangeTextFormatter<uint>( m_primitiveFormatterFactory, uint32Formatter );

            writer.AddSerializerHeader( "UserDefinedDurationInSeconds", dataUInt32Formatter.Version );
            dataUInt32Formatter.Serialize( dbObj.UserDefinedDurationInSeconds, writer, serializationConfiguration, polymorphicFormatter );
            writer.AddSerializerFooter();


            IPrimitiveTextFormatter<TestTimerInjectionPredefinedDuration> testTimerInjectionPredefinedDurationFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TestTimerInjectionPredefinedDuration>();
            IDbTextFormatter testTimerInjectionPredefinedDurationDataFormatter = new DbDataValidRangeTextFormatter<TestTimerInjectionPredefinedDuration>( m_primitiveFormatterFactory, testTimerInjectionPredefinedDurationFormatter );

            writer.AddSerializerHeader( "Duration", testTimerInjectionPredefinedDurationDataFormatter.Version );
            testTimerInjectionPredefinedDurationDataFormatter.Serialize( dbObj.Duration, writer, serializationConfiguration, polymorphicFormatter );
            writer.AddSerializerFooter();


            IPrimitiveTextFormatter<DelayedTestActivationTimerState> delayedTestActivationTimerStateFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<DelayedTestActivationTimerState>();
            // The plain variant here mirrors Deserialize; only UserDefinedDurationInSeconds and
            // Duration use the valid-range one.
            IDbTextFormatter delayedTestActivationTimerStateDataFormatter = new DbDataTextFormatter<DelayedTestActivationTimerState>( m_primitiveFormatterFactory, delayedTestActivationTimerStateFormatter );

            writer.AddSerializerHeader( "TimerState", delayedTestActivationTimerStateDataFormatter.Version );
            delayedTestActivationTimerStateDataFormatter.Serialize( dbObj.TimerState, writer, serializationConfiguration, polymorphicFormatter );
            writer.AddSerializerFooter();
        }

        #endregion
    }
}
