using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Olm
{
	/// <summary>
	/// Represents a collection of bidirectional results.
	/// </summary>
	[Serializable]
	[CollectionDataContract(Name = "OlmBidirectionalResultCollection")]
	public class BidirectionalResultCollection : Collection<BidirectionalResult>, ICloneable, ISerializableInfo, IDeserializationCallback
	{
		/// <summary>
		/// Used to store items after deserialization until OnDeserialized has run.
		/// </summary>
		[NonSerialized]
		private BidirectionalResult[] loadedItems;

		/// <summary>
		/// Initializes a new instance of the <see cref="BidirectionalResultCollection"/> class.
		/// </summary>
		public BidirectionalResultCollection() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BidirectionalResultCollection"/> class using the specified list as the underlying items storage.
		/// </summary>
		/// <param name="list">The list.</param>
		public BidirectionalResultCollection(System.Collections.Generic.IList<BidirectionalResult> list) : base(list)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BidirectionalResultCollection"/> class with the specified
		/// serialization data.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		/// <exception cref="ArgumentNullException"><paramref name="info"/> is <see langword="null"/>.</exception>
		[CLSCompliant(false)]
		protected BidirectionalResultCollection(ISerializationInfo info, StreamingContext context) : base()
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			this.loadedItems = (BidirectionalResult[])info.GetValue("items", typeof(BidirectionalResult[]));
		}

		/// <summary>
		/// Implements the <see cref="IDeserializationCallback"/> interface and is called back by the deserialization event when
		/// deserialization is complete.
		/// </summary>
		/// <param name="sender">
		/// The source of the deserialization event.
		/// </param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender)
		{
			this.OnDeserialized(new StreamingContext());
		}

		/// <summary>
		/// Called after deserialization is complete, when object references are fixed and valid to use.
		/// </summary>
		/// <param name="context">The streaming context.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[OnDeserialized]
		internal void OnDeserialized(StreamingContext context)
		{
			if (this.loadedItems != null)
			{
				foreach (BidirectionalResult item in this.loadedItems)
				{
					base.Add(item);
				}

				this.loadedItems = null;
			}
		}

		/// <summary>
		/// Populates a <see cref="ISerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="ISerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
		/// <exception cref="ArgumentNullException"><paramref name="info"/> is <see langword="null"/>.</exception>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			BidirectionalResult[] array = new BidirectionalResult[this.Count];
			this.CopyTo(array, 0);
			info.AddValue("items", array);
		}

		/// <summary>
		/// Creates a new <see cref="BidirectionalResultCollection"/> that is a copy of the current instance.
		/// </summary>
		/// <returns>
		/// A new <see cref="BidirectionalResultCollection"/> that is a copy of this instance.
		/// </returns>
		public virtual object Clone()
		{
			BidirectionalResultCollection newObject = new BidirectionalResultCollection();
			foreach (BidirectionalResult item in this.Items)
			{
				if (item != null)
				{
					newObject.Add((BidirectionalResult)item.Clone());
				}
				else
				{
					newObject.Add(item);
				}
			}
			return newObject;
		}

		/// <summary>
		/// Returns the bidirectional result whose <see cref="BidirectionalResult.Wavelength"/> property matches the
		/// specified wavelength.
		/// </summary>
		/// <param name="wavelength">The wavelength to find a bidirectional result for.</param>
		/// <returns>
		/// The bidirectional result whose <see cref="BidirectionalResult.Wavelength"/> property equals
		/// <paramref name="wavelength"/> or <see langword="null"/> if not found.
		/// </returns>
		public BidirectionalResult FindByWavelength([Unit(Unit.m)] double wavelength)
		{
			foreach (BidirectionalResult result in this.Items)
			{
				if (Math.Abs(result.Wavelength - wavelength) < 1e-13)
				{
					return result;
				}
			}
			return null;
		}
	}
}
