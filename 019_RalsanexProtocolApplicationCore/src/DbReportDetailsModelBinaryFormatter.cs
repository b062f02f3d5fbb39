/*
 * Writes DbReportDetailsModel to a binary stream and reads it back. Serialize first writes the
 * base database-object part through DbObjectBinaryFormatter. It then writes ReportHeader and
 * ReportTitle as UTF-8 strings, ReportDateTimeInUTCSeconds as a 64-bit integer and LoggerInReport
 * as a boolean. Deserialize reads the same fields in exactly the same order. Fields carry no names
 * in this layout, so the two methods must change together: adding, removing or reordering a field
 * on one side shifts every later read. The three creation methods each return a new, empty model
 * that Deserialize fills afterwards.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    public class DbReportDetailsModelBinaryFormatter : IDbObjectBinaryFormatter<DbReportDetailsModel>
    {
        /// <summary>
        /// Supplies the primitive formatters; each Serialize or Deserialize call builds fresh
        /// formatters from it rather than keeping them.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbReportDetailsModelBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        { return new DbReportDetailsModel(); }

        DbReportDetailsModel IDbObjectFormatter<DbReportDetailsModel>.CreateDbObject()
        { return new DbReportDetailsModel(); }

        /// <summary>
        /// The reader is not consulted; the object is created empty and its contents come from a
        /// later Deserialize call.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        { return new DbReportDetailsModel(); }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration,
                                            IPolymorphicFormatter polymorphicFormatter)
        {
            // A null obj also fails here, but with a NullReferenceException from obj.GetType() in
            // the message, before Guard.Throw is reached.
            var dbReportDetailsModel = obj as DbReportDetailsModel;
            if (dbReportDetailsModel == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbReportDetailsModel", obj.GetType())));

            // The base part is read first because Serialize writes it first.
            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            dbObjectFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<string> stringFormatter = m_primitiveFormatterFactory.CreateStringUtf8BinaryFormatter();
            IDbBinaryFormatter stringDataFormatter = new DbDataBinaryFormatter<string>(m_primitiveFormatterFactory, stringFormatter);
            // The model's own field objects are passed as targets, so the data formatter fills
            // them in place; they must already exist on the model. One string formatter serves
            // both header and title.
            stringDataFormatter.Deserialize(dbReportDetailsModel.ReportHeader, reader, serializationConfiguration, polymorphicFormatter);
            stringDataFormatter.Deserialize(dbReportDetailsModel.ReportTitle, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<long> i64Formatter = m_primitiveFormatterFactory.CreateInt64BinaryFormatter();
            IDbBinaryFormatter i64DataFormatter = new DbDataBinaryFormatter<long>(m_primitiveFormatterFactory, i64Formatter);
            // The report time is held as a count of seconds in a 64-bit value; the formatter moves
            // it as a raw long with no time-zone conversion.
            i64DataFormatter.Deserialize(dbReportDetailsModel.ReportDateTimeInUTCSeconds, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter booleanDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            booleanDataFormatter.Deserialize(dbReportDetailsModel.LoggerInReport, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Mirror of Deserialize: base part, header, title, time, then the logger flag. Any change
        /// to this order must be made in Deserialize as well.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbReportDetailsModel = obj as DbReportDetailsModel;
            if (dbReportDetailsModel == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbReportDetailsModel", obj.GetType())));

            // Written before the model's own fields so Deserialize can consume the base part
            // first.
            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            dbObjectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<string> stringFormatter = m_primitiveFormatterFactory.CreateStringUtf8BinaryFormatter();
            IDbBinaryFormatter stringDataFormatter = new DbDataBinaryFormatter<string>(m_primitiveFormatterFactory, stringFormatter);
            stringDataFormatter.Serialize(dbReportDetailsModel.ReportHeader, writer, serializationConfiguration, polymorphicFormatter);
            stringDataFormatter.Serialize(dbReportDetailsModel.ReportTitle, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<long> i64Formatter = m_primitiveFormatterFactory.CreateInt64BinaryFormatter();
            IDbBinaryFormatter i64DataFormatter = new DbDataBinaryFormatter<long>(m_primitiveFormatterFactory, i64Formatter);
            i64DataFormatter.Serialize(dbReportDetailsModel.ReportDateTimeInUTCSeconds, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter booleanDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            booleanDataFormatter.Serialize(dbReportDetailsModel.LoggerInReport, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
