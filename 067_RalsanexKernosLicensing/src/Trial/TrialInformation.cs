/*
 * Snapshot of one trial's timing and state, keyed by an integer identifier, with value equality,
 * cloning and hand-written XML round-tripping. MinValue fields and TrialState.Undefined mark unset
 * data; the parameterless constructor and a copy from null both produce them. WriteXml emits six
 * child elements in invariant formats, and ReadXml reads those names back in any order, skipping
 * anything else.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Ralsanex.Kernos.Licensing.Trial
{
	[Serializable]
	public class TrialInformation : ICloneable, IXmlSerializable
	{
		int identifier;
		TimeSpan initialDuration;
		TimeSpan remainingDuration;
		DateTime startDate;
		DateTime trackDate;
		TrialState trialState;


		public TrialInformation()
		{
			// Sentinels for not set; GetEndDate tests initialDuration against TimeSpan.MinValue.
			this.identifier = int.MinValue;
			this.initialDuration = TimeSpan.MinValue;
			this.remainingDuration = TimeSpan.MinValue;
			this.startDate = DateTime.MinValue;
			this.trackDate = DateTime.MinValue;
			this.trialState = TrialState.Undefined;
		}

		/// <summary>
		/// A null source yields the same sentinel state as the parameterless constructor. Every
		/// field is a value type, so the copy shares nothing with the source.
		/// </summary>
		public TrialInformation(TrialInformation trialInformation)
		{
			if (trialInformation == null)
			{
				this.identifier = int.MinValue;
				this.initialDuration = TimeSpan.MinValue;
				this.remainingDuration = TimeSpan.MinValue;
				this.startDate = DateTime.MinValue;
				this.trackDate = DateTime.MinValue;
				this.trialState = TrialState.Undefined;
			}
			else
			{
				this.identifier = trialInformation.identifier;
				this.initialDuration = trialInformation.initialDuration;
				this.remainingDuration = trialInformation.remainingDuration;
				this.startDate = trialInformation.startDate;
				this.trackDate = trialInformation.trackDate;
				this.trialState = trialInformation.trialState;
			}
		}

		public TrialInformation(int identifier, TimeSpan initialDuration, TimeSpan remainingDuration, DateTime startDate, DateTime trackDate, TrialState trialState)
		{
			this.identifier = identifier;
			this.initialDuration = initialDuration;
			this.remainingDuration = remainingDuration;
			this.startDate = startDate;
			this.trackDate = trackDate;
			this.trialState = trialState;
		}


		public TimeSpan InitialDuration { get { return this.initialDuration; } }

		public TimeSpan RemainingDuration { get { return this.remainingDuration; } }

		public DateTime StartDate { get { return this.startDate; } }

		public DateTime TrackDate { get { return this.trackDate; } }

		public DateTime EndDate { get { return this.GetEndDate(); } }

		public TrialState TrialState { get { return this.trialState; } }

		public int Identifier { get { return this.identifier; } }


		public override bool Equals(object obj)
		{
			// Requires the exact same runtime type, so a subclass instance never equals a base
			// instance even with identical fields.
			if (obj == null  ||  this.GetType() != obj.GetType())
				return false;

			TrialInformation trialInformation = (TrialInformation)obj;
			return  (
						this.identifier == trialInformation.identifier  && 
						this.initialDuration.CompareTo(trialInformation.initialDuration) == 0  && 
						this.remainingDuration.CompareTo(trialInformation.remainingDuration) == 0  && 
						this.startDate.CompareTo(trialInformation.startDate) == 0  && 
						this.trackDate.CompareTo(trialInformation.trackDate) == 0  && 
						this.trialState == trialInformation.trialState
					);
		}

		public override int GetHashCode()
		{
			// XOR ignores order, and equal fields cancel: if initialDuration and remainingDuration
			// are both one hour, neither affects the result.
			int hashCode = 0;

			hashCode ^= this.identifier.GetHashCode();
			hashCode ^= this.initialDuration.GetHashCode();
			hashCode ^= this.remainingDuration.GetHashCode();
			hashCode ^= this.startDate.GetHashCode();
			hashCode ^= this.trackDate.GetHashCode();
			hashCode ^= this.trialState.GetHashCode();

			return hashCode;
		}

		public object Clone()
		{
			// Clone goes through the copy constructor.
			return new TrialInformation(this);
		}

		public XmlSchema GetSchema()
		{
			// Returns null, declaring no schema.
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			// An empty wrapper element carries no children, so the fields keep their current
			// values, the sentinels when freshly constructed.
			if (reader.IsEmptyElement == false)
			{
				// Moves from the wrapper start tag to its first child node.
				reader.Read();

				// Each ReadElementContentAs call and Skip advances past the current node, which
				// lets the loop reach the wrapper's end tag.
				while (reader.NodeType != XmlNodeType.EndElement)
				{
					switch (reader.NodeType)
					{
						case XmlNodeType.Element:
							// An empty child such as an empty Identifier element falls through to
							// Skip and leaves its field unchanged.
							if (reader.IsStartElement("Identifier") == true && reader.IsEmptyElement == false)
							{
								this.identifier = reader.ReadElementContentAsInt();
							}
							else if (reader.IsStartElement("InitialDuration") == true && reader.IsEmptyElement == false)
							{
								// Durations travel as tick counts; one hour is 36000000000 ticks.
								long ticks = reader.ReadElementContentAsLong();
								this.initialDuration = TimeSpan.FromTicks(ticks);
							}
							else if (reader.IsStartElement("RemainingDuration") == true && reader.IsEmptyElement == false)
							{
								long ticks = reader.ReadElementContentAsLong();
								this.remainingDuration = TimeSpan.FromTicks(ticks);
							}
							else if (reader.IsStartElement("StartDate") == true && reader.IsEmptyElement == false)
							{
								string dateAsString = reader.ReadElementContentAsString();
								// Invariant parsing matches WriteXml's invariant ToString, so the
								// text reads back the same on machines with any locale.
								this.startDate = DateTime.Parse(dateAsString, CultureInfo.InvariantCulture);
							}
							else if (reader.IsStartElement("TrackDate") == true && reader.IsEmptyElement == false)
							{
								string dateAsString = reader.ReadElementContentAsString();
								this.trackDate = DateTime.Parse(dateAsString, CultureInfo.InvariantCulture);
							}
							else if (reader.IsStartElement("TrialState") == true && reader.IsEmptyElement == false)
							{
								string stateAsString = reader.ReadElementContentAsString();
								// Case-sensitive; the text must match a member name exactly, as
								// WriteXml produces it, or Enum.Parse throws ArgumentException.
								this.trialState = (TrialState)Enum.Parse(typeof(TrialState), stateAsString, false);
							}
							else
							{
								// Unrecognized child elements are tolerated and skipped.
								reader.Skip();
							}

							break;

						case XmlNodeType.None:
							// NodeType None means input ended before the wrapper's end tag.
							throw new XmlException("XML data too short.");

						default:
							// Text, whitespace and comments between children are skipped.
							reader.Skip();
							break;
					}
				}
			}
		}

		public void WriteXml(XmlWriter writer)
		{
			// Writes only the children; the surrounding element is written by the caller, and the
			// names match those ReadXml looks for.
			writer.WriteElementString("Identifier", this.identifier.ToString(CultureInfo.InvariantCulture));
			writer.WriteElementString("InitialDuration", this.initialDuration.Ticks.ToString(CultureInfo.InvariantCulture));
			writer.WriteElementString("RemainingDuration", this.remainingDuration.Ticks.ToString(CultureInfo.InvariantCulture));
			writer.WriteElementString("StartDate", this.startDate.ToString(CultureInfo.InvariantCulture));
			writer.WriteElementString("TrackDate", this.trackDate.ToString(CultureInfo.InvariantCulture));
			writer.WriteElementString("TrialState", this.trialState.ToString());
		}

		DateTime GetEndDate()
		{
			// Unset duration gives MinValue; otherwise, a start at midnight plus a 30-day duration
			// ends at midnight 30 days later.
			if (this.initialDuration == TimeSpan.MinValue)
			{
				return DateTime.MinValue;
			}

			return this.startDate.Add(this.initialDuration);
		}
	}
}
