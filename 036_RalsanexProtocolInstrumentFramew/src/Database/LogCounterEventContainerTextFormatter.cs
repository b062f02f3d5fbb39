/*
 * Writes a LogCounterEventContainer as named, versioned sections through an AttributeWriter and
 * reads it back through an AttributeReader. Serialize places each value between
 * AddSerializerHeader and AddSerializerFooter, and it wraps the whole base part in one "Parent"
 * section. Each header records the version of the formatter that wrote that section. Deserialize
 * looks each section up by name with FindSerializer and assigns a property only when its section
 * is found, so a missing section leaves the value the object already had. Base fields go through
 * LogEventContainerTextFormatter and Position through PositionContainerTextFormatter, both built
 * from the same primitive factory.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
	using Ralsanex.Protocol.Instrument.DatabaseTypes;
	using Ralsanex.Kernos.Framework.Core;

	public class LogCounterEventContainerTextFormatter : IDbTextFormatter
	{
		/// <summary>
		/// Supplies the text formatter for each primitive type and is handed on to the nested base
		/// and Position formatters.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		public LogCounterEventContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		/// <summary>
		/// Returns an empty container for Deserialize to fill; neither the reader nor
		/// serializerInfo is used here.
		/// </summary>
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new LogCounterEventContainer();
		}

		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// Reused for every lookup; after a successful FindSerializer call it holds the named
			// child section that the matching formatter then reads.
			AttributeReader.SerializerInfo childSerializerInfo;

			var typedObj = obj as LogCounterEventContainer;
			if (typedObj == null)
			{
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into LogCounterEventContainer", obj.GetType())));
			}

			IDbTextFormatter baseClassFormatter = new LogEventContainerTextFormatter(m_primitiveFormatterFactory);
			// If there is no "Parent" section, the inherited fields keep the values the object
			// already had and no error is raised here.
			if (reader.FindSerializer("Parent", serializerInfo, out childSerializerInfo))
			{
				baseClassFormatter.Deserialize(obj, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			// Created outside the lookups so that ThresholdCrossed, ThresholdValue and TotalCount
			// can later reuse the bool, double and ulong instances made for earlier fields.
			var boolFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			if (reader.FindSerializer("State", serializerInfo, out childSerializerInfo))
			{
				typedObj.State = boolFormatter.Read(reader, childSerializerInfo);
			}

			var uintFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
			if (reader.FindSerializer("Duration", serializerInfo, out childSerializerInfo))
			{
				typedObj.Duration = uintFormatter.Read(reader, childSerializerInfo);
			}

			var ulongFormatter = m_primitiveFormatterFactory.CreateUInt64TextFormatter();
			if (reader.FindSerializer("TotalPeriodCount", serializerInfo, out childSerializerInfo))
			{
				typedObj.TotalPeriodCount = ulongFormatter.Read(reader, childSerializerInfo);
			}

			var doubleFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
			if (reader.FindSerializer("Rate", serializerInfo, out childSerializerInfo))
			{
				typedObj.Rate = doubleFormatter.Read(reader, childSerializerInfo);
			}

			var stringUtf8Formatter = m_primitiveFormatterFactory.CreateStringUtf8TextFormatter();
			if (reader.FindSerializer("CSharpEventIdentifier", serializerInfo, out childSerializerInfo))
			{
				typedObj.CSharpEventIdentifier = stringUtf8Formatter.Read(reader, childSerializerInfo);
			}

			// Shares the double formatter with Rate; the section name alone selects which property
			// receives the value.
			if (reader.FindSerializer("ThresholdValue", serializerInfo, out childSerializerInfo))
			{
				typedObj.ThresholdValue = doubleFormatter.Read(reader, childSerializerInfo);
			}

			var thresholdUnitFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ThresholdUnit>();
			if (reader.FindSerializer("ThresholdUnit", serializerInfo, out childSerializerInfo))
			{
				typedObj.ThresholdUnit = thresholdUnitFormatter.Read(reader, childSerializerInfo);
			}

			if (reader.FindSerializer("ThresholdCrossed", serializerInfo, out childSerializerInfo))
			{
				typedObj.ThresholdCrossed = boolFormatter.Read(reader, childSerializerInfo);
			}

			if (reader.FindSerializer("TotalCount", serializerInfo, out childSerializerInfo))
			{
				typedObj.TotalCount = ulongFormatter.Read(reader, childSerializerInfo);
			}

			IDbTextFormatter positionContainerFormatter = new FrameworkTypes.BaseApplication.PositionContainerTextFormatter(m_primitiveFormatterFactory);
			// Position is filled in place on the object the container already holds, and only when
			// a "Position" section exists.
			if (reader.FindSerializer("Position", serializerInfo, out childSerializerInfo))
			{
				positionContainerFormatter.Deserialize(typedObj.Position, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}
		}

		/// <summary>
		/// The names written here must match the names Deserialize looks up. If one side is renamed
		/// alone, the other no longer finds that section, and the property keeps its prior value.
		/// </summary>
		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			var typedObj = obj as LogCounterEventContainer;
			if (typedObj == null)
			{
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into LogCounterEventContainer", obj.GetType())));
			}

			IDbTextFormatter baseClassFormatter = new LogEventContainerTextFormatter(m_primitiveFormatterFactory);
			// The whole base part is nested inside a single "Parent" section whose header carries
			// the base formatter's version.
			writer.AddSerializerHeader("Parent", baseClassFormatter.Version);
			baseClassFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			var boolFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			writer.AddSerializerHeader("State", boolFormatter.Version);
			boolFormatter.Write(typedObj.State, writer);
			writer.AddSerializerFooter();

			var uintFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
			writer.AddSerializerHeader("Duration", uintFormatter.Version);
			uintFormatter.Write(typedObj.Duration, writer);
			writer.AddSerializerFooter();

			var ulongFormatter = m_primitiveFormatterFactory.CreateUInt64TextFormatter();
			writer.AddSerializerHeader("TotalPeriodCount", ulongFormatter.Version);
			ulongFormatter.Write(typedObj.TotalPeriodCount, writer);
			writer.AddSerializerFooter();

			var doubleFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
			writer.AddSerializerHeader("Rate", doubleFormatter.Version);
			doubleFormatter.Write(typedObj.Rate, writer);
			writer.AddSerializerFooter();

			var stringUtf8Formatter = m_primitiveFormatterFactory.CreateStringUtf8TextFormatter();
			writer.AddSerializerHeader("CSharpEventIdentifier", stringUtf8Formatter.Version);
			stringUtf8Formatter.Write(typedObj.CSharpEventIdentifier, writer);
			writer.AddSerializerFooter();

			// ThresholdValue and the sections after it reuse the formatters created for Rate,
			// State and TotalPeriodCount, so their headers carry the same version numbers.
			writer.AddSerializerHeader("ThresholdValue", doubleFormatter.Version);
			doubleFormatter.Write(typedObj.ThresholdValue, writer);
			writer.AddSerializerFooter();

			var thresholdUnitFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ThresholdUnit>();
			writer.AddSerializerHeader("ThresholdUnit", thresholdUnitFormatter.Version);
			thresholdUnitFormatter.Write(typedObj.ThresholdUnit, writer);
			writer.AddSerializerFooter();

			writer.AddSerializerHeader("ThresholdCrossed", boolFormatter.Version);
			boolFormatter.Write(typedObj.ThresholdCrossed, writer);
			writer.AddSerializerFooter();

			writer.AddSerializerHeader("TotalCount", ulongFormatter.Version);
			ulongFormatter.Write(typedObj.TotalCount, writer);
			writer.AddSerializerFooter();
			
			IDbTextFormatter positionContainerFormatter = new FrameworkTypes.BaseApplication.PositionContainerTextFormatter(m_primitiveFormatterFactory);
			// Position is written last as its own nested section, with
			// PositionContainerTextFormatter's Version in its header.
			writer.AddSerializerHeader("Position", positionContainerFormatter.Version);
			positionContainerFormatter.Serialize(typedObj.Position, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}

		/// <summary>
		/// Fixed at 1 for this layout; a caller nesting this formatter writes it into a section
		/// header, just as this class records the versions of its base and Position formatters.
		/// </summary>
		public uint Version
		{
			get { return 1; }
		}
	}
}
