using System;
using System.Collections.Generic;
using Ralsanex.Kernos;
using System.Collections.ObjectModel;

namespace Ralsanex.Otdr.Simulation
{
	/// <summary>
	/// Represents a part of the pole frequencies within a pole-zero pair.
	/// </summary>
	[Serializable]
	public class Pole : ICloneable, ISerializableInfo
	{
		private double frequency = Double.NaN;
		private double weight = Double.NaN;

		/// <summary>
		/// Initializes a new instance of the <see cref="Pole"/> class.
		/// </summary>
		public Pole()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Pole"/> class with the values for the <see cref="Frequency"/> and <see cref="Weight"/> properties.
		/// </summary>
		/// <param name="frequency">The frequency value.</param>
		/// <param name="weight">The weight value.</param>
		public Pole(Double frequency, Double weight)
			: this()
		{
			this.frequency = frequency;
			this.weight = weight;
		}

        #region ISerializableInfo Members

		/// <summary>
		/// This constructor is used in the architecture of <see cref="ISerializationInfo"/> and cannot be used in other contexts.
		/// </summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The streaming context.</param>
        [CLSCompliant(false)]
        protected Pole(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : this()
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            this.frequency = info.GetDouble("frequency");
            this.weight = info.GetDouble("weight");
        }

		/// <summary>
		/// Populates the specified <see cref="ISerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="ISerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination (<see cref="StreamingContext"/>) for this serialization</param>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("frequency", this.frequency);
            info.AddValue("weight", this.weight);
        }

        #endregion

		#region ICloneable Members

		/// <summary>
		/// Creates a new object that is a deep copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a deep copy of this instance.</returns>
		public virtual object Clone()
		{
			Pole result = (Pole)this.MemberwiseClone();
			result.CloneReferenceMembers();
			return result;
		}

		/// <summary>
		/// Overridable method to clone the reference members.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			// no ICloneable-able reference members
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Gets or sets the frequency pole positions.
		/// </summary>
		/// <value>The frequency pole positions.</value>
		public double Frequency
		{
			get { return frequency; }
			set { frequency = value; }
		}

		/// <summary>
		/// Gets or sets the weights of the frequency poles.
		/// </summary>
		/// <value>The weights of the frequency poles.</value>
		public double Weight
		{
			get { return weight; }
			set { weight = value; }
		}
		#endregion
	}

	/// <summary>
	/// Represents a stronly-typed list of <see cref="Pole"/> objects.
	/// </summary>
	[Serializable]
	public class PoleCollection : Collection<Pole>, ICloneable, ISerializableInfo, System.Runtime.Serialization.IDeserializationCallback
	{
		Pole[] loadedItems;

		/// <summary>
		/// Initializes a new instance of the <see cref="PoleCollection"/> class.
		/// </summary>
		public PoleCollection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PoleCollection"/> class that contains elements
		/// copied from the specified <see cref="IList{T}"/>.
		/// </summary>
		/// <param name="list">The <see cref="IList{T}"/> from which the elements are copied.</param>
		public PoleCollection(IList<Pole> list)
			: base(list)
		{
		}

        #region ISerializableInfo Members

		/// <summary>
		/// This constructor is used in the architecture of <see cref="ISerializationInfo"/> and cannot be used in other contexts.
		/// </summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The streaming context.</param>
        [CLSCompliant(false)]
        protected PoleCollection(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : this()
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

			this.loadedItems = (Pole[])info.GetValue("items", typeof(Pole[]));

			// The items cannot be added to the collection during construction,
			// so the loading of the Items is postponed to the OnDeserialized() method.

        }

		/// <summary>
		/// Runs when the entire object graph has been deserialized.
		/// </summary>
		/// <param name="sender">The object that initiated the callback. The functionality for this parameter is not currently implemented.</param>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender)
		{
			this.OnDeserialized(new System.Runtime.Serialization.StreamingContext());
		}

		/// <summary>
		/// Performs additional load actions after deserialization.
		/// </summary>
		/// <param name="context">The serialization context describing the persistance storage.</param>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Runtime.Serialization.OnDeserialized]
		internal void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
		{
			if (this.loadedItems != null)
			{
				foreach (Pole l in this.loadedItems)
				{
					base.Add(l);
				}
				this.loadedItems = null;
			}
		}

		/// <summary>
		/// Populates the specified <see cref="ISerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="ISerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination (<see cref="StreamingContext"/>) for this serialization</param>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

			Pole[] loadItems = new Pole[this.Count];
			base.CopyTo(loadItems, 0);
			info.AddValue("items", loadItems);
        }

        #endregion

		#region ICloneable Members

		/// <summary>
		/// Returns a deep copy (recursive clone) of this instance.
		/// </summary>
		/// <returns>A recursive clone of this <see cref="PoleCollection"/>.</returns>
		public virtual object Clone()
		{
			// Create a new collection
			PoleCollection result = new PoleCollection();

			// Fill the collection with recursive clones of all items
			foreach (Pole item in Items)
			{
				if (item != null)
				{
					result.Add((Pole)item.Clone());
				}
				else
				{
					result.Add(item);
				}
			}

			// Return the new collection with cloned items only.
			return result;
		}

		#endregion
	}
}
