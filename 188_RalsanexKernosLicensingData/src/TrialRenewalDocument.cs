using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using Ralsanex.Kernos.Licensing.Data.Xml;

namespace Ralsanex.Kernos.Licensing.Data
{

	/// <summary>
	/// Represents the root tag to reference all trials within a given document.
	/// </summary>
	[Serializable]
	public class TrialRenewalDocument : IXmlSerializable
	{

		public TrialRenewalDocument ()
		{
		}

		/// <summary>
		/// Gets or sets the trial renewals within this document.
		/// </summary>
		/// <value>A <see cref="List{TrialRenewal}"/>.</value>
		public List<TrialRenewal> TrialRenewals
		{
			get
			{
				return trialRenewals;
			}
			set
			{
				trialRenewals = value;
			}
		}

		#region Object

		/// <summary>
		/// Call this method to obtain an object hashcode.
		/// </summary>
		/// <returns> The hashcode. </returns>
		public override int GetHashCode ()
		{
			int result = 0;
			if (trialRenewals != null)
			{
				// Starting from Count means an empty list hashes to 0, the same as a null list,
				// while Equals still keeps them apart.
				result = trialRenewals.Count;
				foreach (TrialRenewal element in trialRenewals)
				{
					// XOR makes the hash ignore order, but Equals compares element by element, so
					// reordered lists hash alike yet are unequal.
					result ^= element.GetHashCode ();
				}
			}
			return result;
		}

		/// <summary>
		/// Checks for object equality.
		/// </summary>
		/// <param name="obj">The object to compare.</param>
		/// <returns>True if equivelent.</returns>
		public override bool Equals (object obj)
		{
			if (obj == null || this.GetType () != obj.GetType ())
			{
				return false;
			}
			TrialRenewalDocument target = (TrialRenewalDocument)obj;
			// Two documents with no list are equal; a null list never equals an empty one.
			if (this.trialRenewals == null && target.trialRenewals == null)
			{
				return true;
			}
			else if (this.trialRenewals == null || target.trialRenewals == null)
			{
				return false;
			}
			else
			{
				if (this.trialRenewals.Count != target.trialRenewals.Count)
				{
					return false;
				}
				for (int x = 0; x < this.trialRenewals.Count; x++)
				{
					if (!this.trialRenewals[x].Equals (target.trialRenewals[x]))
					{
						return false;
					}
				}
			}
			return true;
		}

		#endregion

		#region IXmlSerializable members

		/// <summary>
		/// Writes this instance to a XML writer object.
		/// </summary>
		/// <param name="writer">The writer to serialise to.</param>
		public void WriteXml (XmlWriter writer)
		{
			if (writer == null)
			{
				throw new ArgumentNullException ("writer");
			}
			writer.WriteStartElement ("TrialRenewals");
			// Serializer is given the list as it stands, null included; the TrialRenewals element
			// is always written.
			Serializer.SerializeList<TrialRenewal> (writer, trialRenewals);
			writer.WriteEndElement ();
		}

		/// <summary>
		/// Reads a representation of the object from the reader object.
		/// </summary>
		/// <param name="reader">The reader to deserialise from.</param>
		public void ReadXml (XmlReader reader)
		{
			if (reader == null)
			{
				throw new ArgumentNullException ("reader");
			}

			// Skips the document wrapper's start tag; if TrialRenewals is empty or missing, the
			// list stays null.
			reader.Read ();
			while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
			{
				if (reader.IsStartElement ("TrialRenewals") && !reader.IsEmptyElement)
				{
					// DeserializeList is expected to consume the TrialRenewals element itself,
					// otherwise this loop would not move forward.
					trialRenewals = Serializer.DeserializeList<TrialRenewal> (reader, typeof (TrialRenewal));
				}
				else
				{
					reader.Skip ();
				}
			}
			reader.ReadEndElement ();
		}

		/// <summary>
		/// Gets the specific implementation this method is not used.
		/// </summary>
		public System.Xml.Schema.XmlSchema GetSchema ()
		{
			return null;
		}

		#endregion

		#region private fields

		private List<TrialRenewal> trialRenewals;

		#endregion
	}

}
