/*
 * Writes a LogCounterEventContainer to a binary database stream and reads it back as a positional
 * record with no field names or tags. Serialize and Deserialize each start by handing the object
 * to LogEventContainerBinaryFormatter for the base part. They then walk the counter fields in one
 * fixed order and finish by passing Position to PositionContainerBinaryFormatter. Nothing in the
 * stream marks where a field starts, so both methods must keep the same order and use the same
 * primitive formatter for each field; changing one side alone shifts every later value.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
	using Ralsanex.Protocol.Instrument.DatabaseTypes;
	using Ralsanex.Kernos.Framework.Core;

	public class LogCounterEventContainerBinaryFormatter : IDbBinaryFormatter
	{
		/// <summary>
		/// Source of the bool, integer, double, string and enum formatters; it is also passed to
		/// the base and Position formatters so that nested parts are encoded through the same
		/// factory.
		/// </summary>
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		public LogCounterEventContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		/// <summary>
		/// Returns an empty container for Deserialize to fill; the reader is not touched here.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new LogCounterEventContainer();
		}

		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// Only an object that is a LogCounterEventContainer passes the as-cast; anything else
			// is handed to Guard.Throw as an InvalidCastException naming the actual type.
			var typedObj = obj as LogCounterEventContainer;
			if (typedObj == null)
			{
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into LogCounterEventContainer", obj.GetType())));
			}

			// The base fields sit at the front of the stream, so they have to be read before any
			// counter field.
			IDbBinaryFormatter baseClassFormatter = new LogEventContainerBinaryFormatter(m_primitiveFormatterFactory);
			baseClassFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
			IPrimitiveBinaryFormatter<bool> boolFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
			typedObj.State = boolFormatter.Read(reader);
			IPrimitiveBinaryFormatter<uint> uintFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
			typedObj.Duration = uintFormatter.Read(reader);
			IPrimitiveBinaryFormatter<ulong> ulongFormatter = m_primitiveFormatterFactory.CreateUInt64BinaryFormatter();
			typedObj.TotalPeriodCount = ulongFormatter.Read(reader);
			IPrimitiveBinaryFormatter<double> doubleFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
			typedObj.Rate = doubleFormatter.Read(reader);
			IPrimitiveBinaryFormatter<string> stringUtf8Formatter = m_primitiveFormatterFactory.CreateStringUtf8BinaryFormatter();
			typedObj.CSharpEventIdentifier = stringUtf8Formatter.Read(reader);

			// Read with the same double formatter as Rate, just as State and ThresholdCrossed
			// share boolFormatter and TotalPeriodCount and TotalCount share ulongFormatter.
			typedObj.ThresholdValue = doubleFormatter.Read(reader);

			var thresholdUnitFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ThresholdUnit>();
			typedObj.ThresholdUnit = thresholdUnitFormatter.Read(reader);

			typedObj.ThresholdCrossed = boolFormatter.Read(reader);
			typedObj.TotalCount = ulongFormatter.Read(reader);

			// Position is the last block in the stream and is read into the object the container
			// already holds, rather than into a newly assigned one.
			IDbBinaryFormatter positionContainerFormatter = new FrameworkTypes.BaseApplication.PositionContainerBinaryFormatter(m_primitiveFormatterFactory);
			positionContainerFormatter.Deserialize(typedObj.Position, reader, serializationConfiguration, polymorphicFormatter);
		}

		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			var typedObj = obj as LogCounterEventContainer;
			if (typedObj == null)
			{
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into LogCounterEventContainer", obj.GetType())));
			}

			// Write order mirrors Deserialize: base fields, then State, Duration,
			// TotalPeriodCount, Rate, CSharpEventIdentifier, ThresholdValue, ThresholdUnit,
			// ThresholdCrossed, TotalCount and finally Position.
			IDbBinaryFormatter baseClassFormatter = new LogEventContainerBinaryFormatter(m_primitiveFormatterFactory);
			baseClassFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			IPrimitiveBinaryFormatter<bool> boolFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
			boolFormatter.Write(typedObj.State, writer);
			IPrimitiveBinaryFormatter<uint> uintFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
			uintFormatter.Write(typedObj.Duration, writer);
			IPrimitiveBinaryFormatter<ulong> ulongFormatter = m_primitiveFormatterFactory.CreateUInt64BinaryFormatter();
			ulongFormatter.Write(typedObj.TotalPeriodCount, writer);
			IPrimitiveBinaryFormatter<double> doubleFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
			doubleFormatter.Write(typedObj.Rate, writer);
			IPrimitiveBinaryFormatter<string> stringUtf8Formatter = m_primitiveFormatterFactory.CreateStringUtf8BinaryFormatter();
			stringUtf8Formatter.Write(typedObj.CSharpEventIdentifier, writer);

			doubleFormatter.Write(typedObj.ThresholdValue, writer);

			var thresholdUnitFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ThresholdUnit>();
			thresholdUnitFormatter.Write(typedObj.ThresholdUnit, writer);

			boolFormatter.Write(typedObj.ThresholdCrossed, writer);
			ulongFormatter.Write(typedObj.TotalCount, writer);


			IDbBinaryFormatter positionContainerFormatter = new FrameworkTypes.BaseApplication.PositionContainerBinaryFormatter(m_primitiveFormatterFactory);
			positionContainerFormatter.Serialize(typedObj.Position, writer, serializationConfiguration, polymorphicFormatter);
		}


	}
}
