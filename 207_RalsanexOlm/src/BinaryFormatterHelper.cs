using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Ralsanex.Kernos;

namespace Ralsanex.Olm
{
	/// <summary>
	/// Provides methods to serialize and deserialize an object graph in binary format.
	/// </summary>
	public class BinaryFormatterHelper
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BinaryFormatterHelper"/> class.
		/// </summary>
		public BinaryFormatterHelper()
		{
		}

		/// <summary>
		/// Performs type mapping for binary serialized data of previous versions.
		/// </summary>
		public class Binder : SerializationBinder
		{
			private readonly bool fixBindVersion;

			private string MscorlibAssemblyName;
			private string RalsanexKernosAssemblyName;
			private string RalsanexOtdrAssemblyName;
			private string RalsanexOlmAssemblyName;

			/// <summary>
			/// Initializes a new instance of the <see cref="Binder"/> class.
			/// </summary>
			public Binder() : base()
			{
				this.fixBindVersion = this.GetType().Assembly.FullName.IndexOf("Version=1.0.0.0", StringComparison.Ordinal) < 0;
			}

			/// <summary>
			/// When overridden in a derived class, controls the binding of a serialized object to a type.
			/// </summary>
			/// <param name="assemblyName">Specifies the <see cref="Assembly"/> name of the serialized object.</param>
			/// <param name="typeName">Specifies the <see cref="Type"/> name of the serialized object.</param>
			/// <returns>
			/// The type of the object the formatter creates a new instance of.
			/// </returns>
			public override Type BindToType(string assemblyName, string typeName)
			{
				if (this.fixBindVersion)
				{
					if (assemblyName.StartsWith("Ralsanex.Kernos, Version=2.0.0.0", StringComparison.OrdinalIgnoreCase))
					{
						assemblyName = typeof(Ralsanex.Kernos.Optical.Measure).Assembly.FullName;
					}
					else if (assemblyName.StartsWith("Ralsanex.Otdr, Version=2.0.0.0", StringComparison.OrdinalIgnoreCase))
					{
						assemblyName = typeof(Ralsanex.Otdr.PhysicalEvent).Assembly.FullName;
					}
					else if (assemblyName.StartsWith("Ralsanex.Olm, Version=1.0.0.0", StringComparison.OrdinalIgnoreCase))
					{
						assemblyName = this.GetType().Assembly.FullName;
					}
				}
				Type result = Type.GetType(typeName + ", " + assemblyName, false);

				if (result == null)
				{
					if (typeName.Equals("Ralsanex.Olm.Threshold.BudgetLossThreshold", StringComparison.OrdinalIgnoreCase))
					{
						return typeof(Threshold.LossBudgetThreshold);
					}
					if (typeName.Equals("Ralsanex.Olm.Threshold.BudgetLossThreshold+Splitter", StringComparison.OrdinalIgnoreCase))
					{
						return typeof(Threshold.LossBudgetThreshold.Splitter);
					}
					if (typeName.Equals("Ralsanex.Olm.Threshold.BudgetLossThreshold+SplitterCollection", StringComparison.OrdinalIgnoreCase))
					{
						return typeof(Threshold.LossBudgetThreshold.SplitterCollection);
					}
					if (typeName.Equals("Ralsanex.Olm.OlmProfileSerie", StringComparison.OrdinalIgnoreCase))
					{
						return typeof(OlmProfileSeries);
					}
					if (typeName.Equals("Ralsanex.Olm.OlmProfileSerie+Point", StringComparison.OrdinalIgnoreCase))
					{
						return typeof(OlmProfileSeries.Point);
					}
					if (typeName.Equals("Ralsanex.Olm.CalibrationMethod", StringComparison.OrdinalIgnoreCase))
					{
						return typeof(Otdr.TestFiberCalibrationMethod);
					}
					if (typeName.Equals("Ralsanex.Olm.OlmLineMeasurement", StringComparison.OrdinalIgnoreCase))
					{
						return typeof(OlmLineMeasurement);
					}
					if (typeName.Equals("Ralsanex.Olm.LineResultCollection", StringComparison.OrdinalIgnoreCase))
					{
						return typeof(LineResultCollection);
					}
					if (typeName.Equals("Ralsanex.Olm.LineResult", StringComparison.OrdinalIgnoreCase))
					{
						return typeof(LineResult);
					}
					if (typeName.EndsWith("LinkReport", StringComparison.Ordinal))
					{
						return typeof(LinkReport);
					}
					result = typeof(object);
				}
				if (result == typeof(Ralsanex.Kernos.Optical.PMMeasureData))
				{
					result = typeof(Ralsanex.Otdr.PowerValue.PmMeasureData);
				}
				return result;
			}

			/// <summary>
			/// When overridden in a derived class, controls the <see cref="Assembly"/> name and <see cref="Type"/> name written to the serialization stream when an
			/// object is serialized.
			/// </summary>
			/// <param name="serializedType">The type of the object to serialize.</param>
			/// <param name="assemblyName">The <see cref="Assembly"/> name to write to the serialization stream.</param>
			/// <param name="typeName">The <see cref="Type"/> name to write to the serialization stream.</param>
			public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
			{
				if (serializedType == typeof(Ralsanex.Otdr.PowerValue.PmMeasureData))
				{
					serializedType = typeof(Ralsanex.Kernos.Optical.PMMeasureData);
				}

				typeName = serializedType.FullName;
				if (serializedType.Assembly.FullName.StartsWith("mscorlib", StringComparison.Ordinal))
				{
					if (this.MscorlibAssemblyName == null)
					{
						AssemblyName name = serializedType.Assembly.GetName();
						name.Version = new Version(2, 0, 0, 0);
						this.MscorlibAssemblyName = name.FullName;
					}
					assemblyName = this.MscorlibAssemblyName;
				}
				else if (serializedType.Assembly.FullName.StartsWith("Ralsanex.Kernos", StringComparison.Ordinal))
				{
					if (this.RalsanexKernosAssemblyName == null)
					{
						AssemblyName name = serializedType.Assembly.GetName();
						name.Version = new Version(2, 0, 0, 0);
						this.RalsanexKernosAssemblyName = name.FullName;
					}
					assemblyName = this.RalsanexKernosAssemblyName;
				}
				else if (serializedType.Assembly.FullName.StartsWith("Ralsanex.Otdr", StringComparison.Ordinal))
				{
					if (this.RalsanexOtdrAssemblyName == null)
					{
						AssemblyName name = serializedType.Assembly.GetName();
						name.Version = new Version(2, 0, 0, 0);
						this.RalsanexOtdrAssemblyName = name.FullName;
					}
					assemblyName = this.RalsanexOtdrAssemblyName;
				}
				else if (serializedType.Assembly.FullName.StartsWith("Ralsanex.Olm", StringComparison.Ordinal))
				{
					if (this.RalsanexOlmAssemblyName == null)
					{
						AssemblyName name = serializedType.Assembly.GetName();
						name.Version = new Version(1, 0, 0, 0);
						this.RalsanexOlmAssemblyName = name.FullName;
					}
					assemblyName = this.RalsanexOlmAssemblyName;
				}
				else
				{
					assemblyName = serializedType.Assembly.FullName;
				}
			}

			/// <summary>
			/// Represents a <see cref="OlmLineMeasurement"/> item.
			/// </summary>
			[Serializable]
			internal class OlmLineMeasurement : Ralsanex.Kernos.Optical.Measure
			{
				/// <summary>
				/// Initializes a new instance of the <see cref="OlmLineMeasurement"/> class.
				/// </summary>
				public OlmLineMeasurement()
					: base()
				{
				}
			}

			/// <summary>
			/// Represents a <see cref="LineResult"/> item.
			/// </summary>
			[Serializable]
			internal class LineResult : LinkResult
			{
				public LinkResult ToLinkResult()
				{
					return new LinkResult
					{
						CultureDependent = this.CultureDependent,
						Loss = this.Loss,
						LossAccuracy = this.LossAccuracy,
						LossProfile = this.LossProfile,
						Orl = this.Orl,
						OrlAccuracy = this.OrlAccuracy,
						OverviewLength = this.OverviewLength,
						OverviewLoss = this.OverviewLoss,
						OverviewLossAccuracy = this.OverviewLossAccuracy,
						PositionCompensationOffset = this.PositionCompensationOffset,
						PositionCompensationSlope = this.PositionCompensationSlope,
						PropagationDelay = this.PropagationDelay,
						ReflectanceProfile = this.ReflectanceProfile,
						TestInjectionLoss = this.TestInjectionLoss,
						TestInjectionLossAccuracy = this.TestInjectionLossAccuracy,
						UnderEstimatedLoss = this.UnderEstimatedLoss,
						Wavelength = this.Wavelength
					};
				}

				/// <summary>
				/// Initializes a new instance of the <see cref="LineResult"/> class.
				/// </summary>
				public LineResult()
					: base()
				{
				}
			}

			/// <summary>
			/// Represents a <see cref="LineResultCollection"/> item.
			/// </summary>
			[Serializable]
			internal class LineResultCollection : LinkResultCollection, IDeserializationCallback
			{
				internal LineResult[] originalLoadedItems;

				internal LinkResultCollection newObject;

				void IDeserializationCallback.OnDeserialization(object sender)
				{
					if (this.originalLoadedItems != null)
					{
						foreach (LineResult oldItem in this.originalLoadedItems)
						{
							this.newObject.Add(oldItem.ToLinkResult());
						}
					}
				}

				/// <summary>
				/// Initializes a new instance of the <see cref="LineResultCollection"/> class.
				/// </summary>
				public LineResultCollection()
					: base()
				{
				}
			}
		}

		/// <summary>
		/// Provides methods to serialize and deserialize an object graph in binary format using <see cref="ISerializableInfo"/>
		/// instead of the (obsolete) <see cref="ISerializable"/>.
		/// </summary>
		/// <remarks>
		/// For backward compatibility (serialized <see cref="PMCalibration"/> objects before v.2.5.1 includes
		/// <see cref="Unit"/> objects and we need to be able to track if data can be processed) it is necessary to add this.
		/// </remarks>
		public class SerializableInfoSurrogate : SurrogateSelector, ISerializationSurrogate
		{
			private bool loadedOlmLineMeasurement;

			private LinkElement olmLineInternalReference;

			private readonly Type[] constructorTypes = new Type[] { typeof(ISerializationInfo), typeof(StreamingContext) };

			/// <summary>
			/// Returns the surrogate for the given object type and context.
			/// </summary>
			/// <param name="type">The type of the object.</param>
			/// <param name="context">The streaming context.</param>
			/// <param name="selector">Reference to the surrogate selector that stores the current surrogate.</param>
			/// <returns>
			/// Returns the surrogate for the given object type and context.
			/// </returns>
			public override ISerializationSurrogate GetSurrogate(Type type, StreamingContext context, out ISurrogateSelector selector)
			{
				if (typeof(ISerializableInfo).IsAssignableFrom(type))
				{
					selector = this;
					return this;
				}
				return base.GetSurrogate(type, context, out selector);
			}

			/// <summary>
			/// Populates a <see cref="SerializationInfo" /> with the data needed to serialize the target object.
			/// </summary>
			/// <param name="obj">The object to populate <paramref name="info" /> with data for.</param>
			/// <param name="info">The <see cref="SerializationInfo" /> to populate with data.</param>
			/// <param name="context">The <see cref="StreamingContext" /> for this serialization.</param>
			public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
			{
				ISerializableInfo target = (ISerializableInfo)obj;
				target.GetObjectData(new SerializationInfoWrapper(info), context);
			}

			/// <summary>
			/// Used by the formatter to set the fields of the object in <paramref name="obj"/> with the value of the appropriate fields in
			/// <paramref name="info"/>, and returns the object.
			/// </summary>
			/// <param name="obj">The object instance whose fields are to be populated.</param>
			/// <param name="info">The <see cref="SerializationInfo"/> containing values to populate the fields with.</param>
			/// <param name="context">The <see cref="StreamingContext"/> for this deserialization.</param>
			/// <param name="selector">The <see cref="ISurrogateSelector"/> to follow to get the next surrogate to invoke <see cref="ISerializationSurrogate.SetObjectData"/> on if this surrogate fails to deserialize the correct type of object.</param>
			/// <returns>
			/// The populated instance (<paramref name="obj"/>) from which serialization started.
			/// </returns>
			public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
			{ 
				ConstructorInfo constructor;

				if (obj.GetType().Equals(typeof(LinkReport)))
				{
					// It could be a version 2.6.2.0 format
					try
					{
						string name = info.GetString("typeName");
						int startPos = name.IndexOf("Ralsanex.Olm, Version=", StringComparison.OrdinalIgnoreCase);
						if (startPos >= 0)
						{
							name = name.Substring(0, startPos) + typeof(LinkReport).Assembly.FullName;
						}
						Type type = Type.GetType(name);
						if (type != null)
						{
							constructor = type.GetConstructor(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, this.constructorTypes, null);
							if (constructor != null)
							{
								return constructor.Invoke(new object[] { new SerializationInfoWrapper(info), context });
							}
						}
					}
					catch (SerializationException)
					{
					}
				}
				else if (obj.GetType().Equals(typeof(Binder.OlmLineMeasurement)))
				{
					this.loadedOlmLineMeasurement = true;
					OlmMeasurement measurement = new OlmMeasurement();
					measurement.Line = new OlmLine();
					try
					{
						measurement.CalibrationEepromData = (byte[])info.GetValue("calibrationEepromData", typeof(byte[]));
						measurement.LinkElements = (LinkElementCollection)info.GetValue("linkElements", typeof(LinkElementCollection));
						measurement.LinkReports = (LinkReportCollection)info.GetValue("linkReports", typeof(LinkReportCollection));
						measurement.MeasurementSteps = (MeasurementStepCollection)info.GetValue("measurementSteps", typeof(MeasurementStepCollection));
						measurement.SinglePulseTraces = (Otdr.SinglePulseTraceCollection)info.GetValue("singlePulseTraces", typeof(Otdr.SinglePulseTraceCollection));
						measurement.CompletionStatus = (CompletionStatus)info.GetInt32("completionStatus");
						measurement.ID = info.GetString("id");
						this.olmLineInternalReference = (LinkElement)info.GetValue("internalReference", typeof(LinkElement));
						measurement.OtdrParameters = (OtdrParametersCollection)info.GetValue("otdrParameters", typeof(OtdrParametersCollection));
						measurement.Thresholds = (Thresholds)info.GetValue("thresholds", typeof(Thresholds));
						measurement.Line.RbsTracesStatus = (RbsTraceStatus)info.GetInt32("rbsTracesStatus");
						measurement.LinkResults = (LinkResultCollection)info.GetValue("lineResults", typeof(LinkResultCollection));
						measurement.LinkLength = info.GetDouble("length");
						measurement.Line.OpticalFault = (OpticalFault)info.GetValue("opticalFault", typeof(OpticalFault));
						measurement.WavelengthsUsed = (double[])info.GetValue("wavelengthsUsed", typeof(double[]));
						measurement.ReportingTraces = (Ralsanex.Otdr.SinglePulseTraceCollection)info.GetValue("reportingTraces", typeof(Ralsanex.Otdr.SinglePulseTraceCollection));
						measurement.MeasurementType = info.GetString("measurementType");
					}
					catch (SerializationException)
					{
					}
					return measurement;
				}
				else if (obj.GetType().Equals(typeof(Binder.LineResult)))
				{
					LinkResult result = (LinkResult)obj;
					try
					{
						result.Wavelength = info.GetDouble("wavelength");
						result.TestInjectionLoss = info.GetDouble("testInjectionLoss");
						result.TestInjectionLossAccuracy = (Otdr.Value.ValueAccuracy)info.GetInt32("testInjectionLossAccuracy");
						result.PositionCompensationOffset = info.GetDouble("positionCompensationOffset");
						result.PositionCompensationSlope = info.GetDouble("positionCompensationSlope");
						result.Loss = info.GetDouble("loss");
						result.LossAccuracy = (Otdr.Value.ValueAccuracy)info.GetInt32("lossAccuracy");
						result.Orl = info.GetDouble("orl");
						result.OrlAccuracy = (Otdr.Value.ValueAccuracy)info.GetInt32("orlAccuracy");
						result.LossProfile = (OlmProfileSeries)info.GetValue("lossProfile", typeof(OlmProfileSeries));
						result.ReflectanceProfile = (OlmProfileSeries)info.GetValue("reflectanceProfile", typeof(OlmProfileSeries));
					}
					catch (SerializationException)
					{
					}
					return result;
				}
				else if (obj.GetType().Equals(typeof(Binder.LineResultCollection)))
				{
					Binder.LineResultCollection source = (Binder.LineResultCollection)obj;
					LinkResultCollection target = new LinkResultCollection();
					source.newObject = target;
					try
					{
						source.originalLoadedItems = (Binder.LineResult[])info.GetValue("items", typeof(Binder.LineResult[]));
					}
					catch (SerializationException)
					{
					}
					return target;
				}

				constructor = obj.GetType().GetConstructor(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, this.constructorTypes, null);
				constructor.Invoke(obj, new object[] { new SerializationInfoWrapper(info), context });
				return obj;
			}

			/// <summary>
			/// True if measurement data has been loaded and the data for deserialization of older file (before OLM client
			/// dataformat version 2.6.0.0) is used.
			/// </summary>
			public bool LoadedOlmLineMeasurement
			{
				get
				{
					return this.loadedOlmLineMeasurement;
				}
			}

			/// <summary>
			/// Serializable internal reference between <see cref="OlmLine"/> objects before version 2.6.x.
			/// </summary>
			public LinkElement OlmLineInternalReference
			{
				get
				{
					return this.olmLineInternalReference;
				}
			}
		}
	}
}
