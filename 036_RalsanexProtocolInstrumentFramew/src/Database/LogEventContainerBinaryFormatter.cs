/*
 * Writes the base fields of a log event container to a binary stream and reads them back in one
 * fixed order: Identifier, Time, EventType, IsUpdateEvent. LogCounterEventContainerBinaryFormatter
 * calls this formatter first for its own objects. These values therefore sit at the front of every
 * counter record, and any change here moves each field that follows them.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Protocol.Instrument.DatabaseTypes;

	public class LogEventContainerBinaryFormatter : IDbBinaryFormatter
	{
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		public LogEventContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		/// <summary>
		/// Returns an empty LogEventContainer for Deserialize to fill; the reader is not used.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new LogEventContainer();
		}

		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// The as-cast accepts any object that is a LogEventContainer, derived objects
			// included; anything else goes to Guard.Throw as an InvalidCastException.
			var typedObj = obj as LogEventContainer;
			if (typedObj == null)
			{
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into LogEventContainer", obj.GetType())));
			}

			var uintFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
			typedObj.Identifier = uintFormatter.Read(reader);

			var intFormatter = m_primitiveFormatterFactory.CreateInt32BinaryFormatter();
			typedObj.Time = intFormatter.Read(reader);

			// EventType goes through the factory's byte enum formatter, and Serialize must use the
			// same one.
			var loggerEventTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LoggerEventType>();
			typedObj.EventType = loggerEventTypeFormatter.Read(reader);

			var boolFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
			typedObj.IsUpdateEvent = boolFormatter.Read(reader);
		}

		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			var typedObj = obj as LogEventContainer;
			if (typedObj == null)
			{
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into LogEventContainer", obj.GetType())));
			}

			var uintFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
			uintFormatter.Write(typedObj.Identifier, writer);

			var intFormatter = m_primitiveFormatterFactory.CreateInt32BinaryFormatter();
			intFormatter.Write(typedObj.Time, writer);

			var loggerEventTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LoggerEventType>();
			loggerEventTypeFormatter.Write(typedObj.EventType, writer);

			var boolFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
			boolFormatter.Write(typedObj.IsUpdateEvent, writer);
		}
	}
}
