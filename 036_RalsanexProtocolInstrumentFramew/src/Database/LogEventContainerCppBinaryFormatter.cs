/*
 * Writes a LogEventContainerCpp to a binary database stream as one flat positional record and
 * reads it back in the same order, with no base or nested formatters. Every value is a primitive
 * or an enum taken from the shared factory. Several formatter instances serve more than one field,
 * so the sequence of calls, not the variable names, defines the layout. The order differs from the
 * counter formatter's: here Duration follows TotalPeriodCount. Strings also use the plain string
 * formatter rather than the UTF-8 one, so the two layouts are not interchangeable.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Protocol.Instrument.DatabaseTypes;

	using Verdict = Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.Verdict;

	public class LogEventContainerCppBinaryFormatter : IDbBinaryFormatter
	{
		/// <summary>
		/// The only state this formatter holds; it supplies every primitive formatter used for the
		/// eighteen fields, so one instance can serve many objects.
		/// </summary>
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		public LogEventContainerCppBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		/// <summary>
		/// Returns a new container whose strings are already empty; Deserialize then overwrites
		/// every property.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new LogEventContainerCpp();
		}

		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			var typedObj = obj as LogEventContainerCpp;
			if (typedObj == null)
			{
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into LogEventContainerCpp", obj.GetType())));
			}

			// uintFormatter later also reads Duration, and loggerEventTypeFormatter also reads
			// G3Type; each Read call takes the next value from the reader.
			var uintFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
			typedObj.Identifier = uintFormatter.Read(reader);

			var intFormatter = m_primitiveFormatterFactory.CreateInt32BinaryFormatter();
			typedObj.Time = intFormatter.Read(reader);

			var loggerEventTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LoggerEventType>();
			typedObj.Type = loggerEventTypeFormatter.Read(reader);

			// This one string formatter reads Source, Event, CSharpEventIdentifier and
			// EventObjectName, in that order, at their separate positions in the record.
			var stringFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
			typedObj.Source = stringFormatter.Read(reader);

			typedObj.Event = stringFormatter.Read(reader);

			var boolFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
			typedObj.State = boolFormatter.Read(reader);

			var ulongFormatter = m_primitiveFormatterFactory.CreateUInt64BinaryFormatter();
			typedObj.TotalPeriodCount = ulongFormatter.Read(reader);

			// Duration sits after TotalPeriodCount here, the reverse of the counter layout, where
			// it comes right after State.
			typedObj.Duration = uintFormatter.Read(reader);

			var doubleFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
			typedObj.Rate = doubleFormatter.Read(reader);

			typedObj.CSharpEventIdentifier = stringFormatter.Read(reader);

			typedObj.ThresholdValue = doubleFormatter.Read(reader);

			var thresholdUnitFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ThresholdUnit>();
			typedObj.ThresholdUnit = thresholdUnitFormatter.Read(reader);

			// TotalCount precedes IsUpdateEvent, G3Type, ThresholdCrossed, EventObjectName and
			// GlobalVerdict, which close the record.
			typedObj.TotalCount = ulongFormatter.Read(reader);

			typedObj.IsUpdateEvent = boolFormatter.Read(reader);

			typedObj.G3Type = loggerEventTypeFormatter.Read(reader);

			typedObj.ThresholdCrossed = boolFormatter.Read(reader);

			typedObj.EventObjectName = stringFormatter.Read(reader);

			var verdictFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Verdict>();
			typedObj.GlobalVerdict = verdictFormatter.Read(reader);
		}

		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			var typedObj = obj as LogEventContainerCpp;
			if (typedObj == null)
			{
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into LogEventContainerCpp", obj.GetType())));
			}

			// Write order must match Deserialize field for field: Identifier, Time, Type, Source,
			// Event, State, TotalPeriodCount, Duration, Rate, CSharpEventIdentifier,
			// ThresholdValue, ThresholdUnit, TotalCount, IsUpdateEvent, G3Type, ThresholdCrossed,
			// EventObjectName, GlobalVerdict.
			var uintFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
			uintFormatter.Write(typedObj.Identifier, writer);

			var intFormatter = m_primitiveFormatterFactory.CreateInt32BinaryFormatter();
			intFormatter.Write(typedObj.Time, writer);

			var loggerEventTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LoggerEventType>();
			loggerEventTypeFormatter.Write(typedObj.Type, writer);

			var stringFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
			stringFormatter.Write(typedObj.Source, writer);

			stringFormatter.Write(typedObj.Event, writer);

			var boolFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
			boolFormatter.Write(typedObj.State, writer);

			var ulongFormatter = m_primitiveFormatterFactory.CreateUInt64BinaryFormatter();
			ulongFormatter.Write(typedObj.TotalPeriodCount, writer);

			uintFormatter.Write(typedObj.Duration, writer);

			var doubleFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
			doubleFormatter.Write(typedObj.Rate, writer);

			stringFormatter.Write(typedObj.CSharpEventIdentifier, writer);

			doubleFormatter.Write(typedObj.ThresholdValue, writer);

			var thresholdUnitFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ThresholdUnit>();
			thresholdUnitFormatter.Write(typedObj.ThresholdUnit, writer);

			ulongFormatter.Write(typedObj.TotalCount, writer);

			boolFormatter.Write(typedObj.IsUpdateEvent, writer);

			loggerEventTypeFormatter.Write(typedObj.G3Type, writer);

			boolFormatter.Write(typedObj.ThresholdCrossed, writer);

			stringFormatter.Write(typedObj.EventObjectName, writer);

			// GlobalVerdict is the final value in the record; a new field belongs after it in both
			// Serialize and Deserialize.
			var verdictFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Verdict>();
			verdictFormatter.Write(typedObj.GlobalVerdict, writer);
		}
	}
}
