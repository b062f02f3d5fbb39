using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Optical.Design;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Ralsanex.Olm.Instrument
	{
    /// <summary>
    /// Defines configuration parameters for an Optical Link Mapper.
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "OlmInstrumentConfiguration")]
    public class Configuration : Kernos.Instrument.Configuration
        {
		/// <summary>Linkelement list.</summary>
		private LinkElementCollection linkElements;

		/// <summary>
		/// Written by GetObjectData; a stream without it (an older one) leaves it true.
		/// </summary>
		private bool locateFaultIfHrdFail = true;

		/// <summary>
		/// Create an Instrumennet Configuation object.
		/// </summary>
		public Configuration()
            {
			this.linkElements = new LinkElementCollection();
            }


		#region Serialization
		/// <summary>
		/// Deserialize the object.
		/// </summary>
		#region SWT
		[CLSCompliant(false)]
		#endregion
		protected Configuration(ISerializationInfo info, StreamingContext context) : base(info, context)
            {
			try
				{
				// If the stream has no linkElements or locateFaultIfHrdFail entry, the exception is
				// swallowed so the object can still load.
				this.linkElements = (LinkElementCollection)info.GetValue("linkElements", typeof(LinkElementCollection));
				this.locateFaultIfHrdFail = info.GetBoolean("locateFaultIfHrdFail");
				}
			catch(SerializationException)
				{}
			// This keeps linkElements non-null, which is the rule the setter enforces.
			if(this.linkElements == null) this.linkElements = new LinkElementCollection();
            }


		/// <summary>
		/// Serialize the object.
		/// </summary>
		#region SWT
		[CLSCompliant(false)]
		#endregion
		public override void GetObjectData(ISerializationInfo info, StreamingContext context)
            {
			base.GetObjectData(info, context);
			info.AddValue("linkElements", this.linkElements);
			info.AddValue("locateFaultIfHrdFail", this.locateFaultIfHrdFail);
            }


		/// <summary>
		/// Deserialize the object.
		/// </summary>
		protected Configuration(SerializationInfo info, StreamingContext context) : this(new SerializationInfoWrapper(info), context)
			{}


		/// <summary>
		/// Serialize the object.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
			{
			this.GetObjectData(new SerializationInfoWrapper(info), context);
			}
		#endregion


		/// <summary>
		/// Clone any reference members (as opposed to value members)
		/// </summary>
		protected override void CloneReferenceMembers()
			{
			base.CloneReferenceMembers();
			System.ICloneable o = this.linkElements;
			// The clone gets its own link element collection, so changes to one configuration do
			// not show up in the other.
			if(o != null) this.linkElements = (LinkElementCollection)o.Clone();
			}


		#region Public
		/// <summary>
		/// The link elements.
		/// </summary>
		public LinkElementCollection LinkElements
			{
			get{ return this.linkElements;}
			set
				{
				// A null value is refused so that readers never need a null check.
				if(value == null) throw new ArgumentNullException();
				this.linkElements = value;
				}
			}


		/// <summary>
		/// Get or set a flag indicating if the OLM instrument should locate a fault if HRD measurement fails.
		/// If true, the OLM instrument driver will locate a fault if the HRD wavelength measurement fails and there
		/// is sufficient link loss budget to do so.  Default is true.
		/// </summary>
		public bool LocateFaultIfHrdFail
			{
			get{ return this.locateFaultIfHrdFail;}
			set{ this.locateFaultIfHrdFail = value;}
			}
		#endregion

		}




	/// <summary>
	/// Specification for a wavelength selection.
	/// </summary>
	[Serializable]
	public class WavelengthSelection : ISerializable
		{
		/// <summary>Slection of wavelengths.</summary>
		private double[] wavelengths;


		#region Serialization
		/// <summary>
		/// Deserialize the object.
		/// </summary>
		#region SWT
		[CLSCompliant(false)]
		#endregion
		protected WavelengthSelection(SerializationInfo info, StreamingContext context) : this(new SerializationInfoWrapper(info), context)
			{}


		/// <summary>
		/// Serialize the object.
		/// </summary>
        #region SWT
        [CLSCompliant(false)]
        #endregion
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
			{
			this.GetObjectData(new SerializationInfoWrapper(info), context);
			}
		#endregion


		#region Public
		/// <summary>
		/// Create an empty wavelength selection
		/// </summary>
		public WavelengthSelection()
			{}

		/// <summary>
		/// Create a wavelength selection.
		/// </summary>
		public WavelengthSelection(double[] wavelengths)
			{
			// The array is stored by reference, so later changes the caller makes to it show
			// through here until Clone is called.
			this.wavelengths = wavelengths;
			}
		#endregion


		#region Internal
		/// <summary>
		/// Deserialize the element.
		/// </summary>
        #region SWT
        [CLSCompliant(false)]
        #endregion
		protected WavelengthSelection(ISerializationInfo info, StreamingContext context)
			{
			if(info == null) throw new ArgumentNullException("info");
			try
				{
				// A missing entry leaves wavelengths null, which ToString shows as an empty
				// string.
				this.wavelengths = (double[])info.GetValue("wavelengths", typeof(double[]));
				}
			catch(SerializationException)
				{}
			}


		/// <summary>
		/// Serialize the element.
		/// </summary>
        #region SWT
        [CLSCompliant(false)]
        #endregion
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
			{
			if(info == null) throw new ArgumentNullException("info");
			info.AddValue("wavelengths", this.wavelengths);
			}


		/// <summary>
		/// Clone the element.
		/// </summary>
		public virtual object Clone()
			{
			WavelengthSelection retVal = (WavelengthSelection)this.MemberwiseClone();
			retVal.CloneReferenceMembers();
			return retVal;
			}


		/// <summary>
		/// Clone the reference members.
		/// </summary>
		protected virtual void CloneReferenceMembers()
			{
			object o = this.wavelengths;
			// The array holds doubles, so its Clone is a full copy.
			if(o != null) this.wavelengths = (double[])((System.ICloneable)o).Clone();
			}


		/// <summary>
		/// Give a string representation of the wavelengths.
		/// </summary>
		public override string ToString()
			{
			// A null or empty array gives an empty string.
			string retVal = String.Empty;
			if(this.wavelengths != null)
				{
				Ralsanex.Otdr.OtdrFormatter formatter = Ralsanex.Otdr.OtdrFormatter.CurrentFormatter;
				for(int i=0;i<this.wavelengths.Length;i++)
					{
					if(i > 0) retVal += " + ";
					// Only the last wavelength is formatted with the flag set to true.
					retVal += formatter.FormatWavelength(this.wavelengths[i], i == this.wavelengths.Length - 1);
					}
				}
			return retVal;
			}
		#endregion


		#region Public
		/// <summary>
		/// Get or set the selected wavelengths.
		/// </summary>
		public double[] Wavelengths
			{
			get{ return this.wavelengths;}
			set{ this.wavelengths = value;}
			}
		#endregion
		}




	/// <summary>
	/// Collection of wavelength spec.
	/// </summary>
	[Serializable]
	public class WavelengthSelectionCollection : System.Collections.ObjectModel.Collection<WavelengthSelection>, ISerializable, System.ICloneable, ISerializableInfo, System.Runtime.Serialization.IDeserializationCallback
		{
		/// <summary>Collection despatched on deserialization.</summary>
		private WavelengthSelection[] loadedItems;


		/// <summary>
		/// Deserialize the instance.
		/// </summary>
        #region SWT
        [CLSCompliant(false)]
        #endregion
		protected WavelengthSelectionCollection(SerializationInfo info, StreamingContext context) : this(new SerializationInfoWrapper(info), context)
			{}


		/// <summary>
		/// Serialize the instance.
		/// </summary>
        #region SWT
        [CLSCompliant(false)]
        #endregion
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
			{
			this.GetObjectData(new SerializationInfoWrapper(info), context);
			}


		#region Public
		/// <summary>
		/// Create an empty shot collection.
		/// </summary>
		public WavelengthSelectionCollection()
			{}


		/// <summary>
		/// Cretae a collection from the provided list.
		/// </summary>
		public WavelengthSelectionCollection(System.Collections.Generic.IList<WavelengthSelection> list) : base(list)
			{}
		#endregion


		#region Internal
		/// <summary>
		/// Deserialize the collection of shots.
		/// </summary>
        #region SWT
        [CLSCompliant(false)]
        #endregion
		protected WavelengthSelectionCollection(ISerializationInfo info, StreamingContext context)
			{
			if(info == null) throw new ArgumentNullException("info");
			// The items are held until OnDeserialization, because during this constructor the item
			// objects may not be fully deserialized yet.
			this.loadedItems = (WavelengthSelection[])info.GetValue("items", typeof(WavelengthSelection[]));
			}


		/// <summary>
		/// Callback when deserialization completes.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender)
			{
			if(this.loadedItems != null)
				{
				foreach(WavelengthSelection shot in this.loadedItems)
					this.Add(shot);
				// The stash is cleared so that a second callback cannot add the items again.
				this.loadedItems = null;
				}
			}


		/// <summary>
		/// Serialize the collection.
		/// </summary>
        #region SWT
        [CLSCompliant(false)]
        #endregion
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
			{
			if(info == null) throw new ArgumentNullException("info");
			// Extract this way as the base.items may not be wired too the actuall collection
			WavelengthSelection[] items = new WavelengthSelection[this.Count];
			// The items are copied out through the collection, not read from base.Items directly.
			this.CopyTo(items, 0);
			info.AddValue("items", items);
			}


		/// <summary>
		/// Clone the collection.
		/// </summary>
		public virtual object Clone()
			{
			WavelengthSelectionCollection retVal = new WavelengthSelectionCollection();
			foreach(WavelengthSelection wl in this.Items)
				{
				// WavelengthSelection itself does not declare ICloneable, so an item whose runtime
				// type implements it is copied through it, and any other item through its own Clone.
				System.ICloneable cloneable = wl as System.ICloneable;
				if(cloneable != null)
					retVal.Add((WavelengthSelection)cloneable.Clone());
				else if(wl != null)
					retVal.Add((WavelengthSelection)wl.Clone());
				else
					retVal.Add(wl);
				}
			return retVal;
			}
		
		#endregion

		}
	}
