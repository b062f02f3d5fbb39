using System;
using System.Collections;
using System.Runtime.InteropServices;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Instrument
{
	///	<summary>
	///	Base class handling the storage of string/object pairs.
	///	</summary>
	///	
	///	<remarks>
	///	The first item of the pair is a string object (case insensitive) which
	///	is maintained in lowercase for internal storage purpose, while the
	///	second item represents an arbitrary object reference.
	///	</remarks>
	public class StringObjectHashtable : System.Collections.IEnumerable, System.ICloneable
	{
		/// <summary>
		/// Keys are always stored in lowercase using the invariant culture, so "Path" and "PATH"
		/// map to one entry.
		/// </summary>
		private readonly System.Collections.Hashtable contents;

		///	<summary>
		///	Creates an empty StringObjectHashtable object.
		///	</summary>
		public StringObjectHashtable()
		{
			contents = new System.Collections.Hashtable();
		}
		///	<summary>
		///	Copy constructor.
		///	</summary>
		private StringObjectHashtable(System.Collections.Hashtable data)
		{
			// Hashtable.Clone is shallow: keys and values are shared with the source, only the
			// table is new.
			contents = (System.Collections.Hashtable)data.Clone();
		}

		#region Properties

		///	<summary>
		///	See <see cref="System.Collections.Hashtable.Count" />.
		///	</summary>
		public virtual int Count
		{
			get { return contents.Count; }
		}
		///	<summary>
		///	See <see cref="System.Collections.Hashtable.IsSynchronized" />.
		///	</summary>
		public virtual bool IsSynchronized
		{
			get { return contents.IsSynchronized; }
		}
		///	<summary>
		///	See <see cref="System.Collections.Hashtable.Keys" />.
		///	</summary>
		public virtual System.Collections.ICollection Keys
		{
			// Returns the stored lowercase forms, not the casing the caller supplied.
			get { return contents.Keys; }
		}
		///	<summary>
		///	See <see cref="System.Collections.Hashtable.SyncRoot" />.
		///	</summary>
		public virtual object SyncRoot
		{
			get { return contents.SyncRoot; }
		}
		///	<summary>
		///	See <see cref="System.Collections.Hashtable.Values" />.
		///	</summary>
		public virtual System.Collections.ICollection Values
		{
			get { return contents.Values; }
		}
		///	<summary>
		///	See <see cref="System.Collections.Hashtable.this" />.
		///	</summary>
		public virtual object this[string key] 
		{ 
			// Retrieves the object mapped to the passed key.
			get 
			{
				if (null == key) throw new ArgumentNullException("key");
				// Invariant lowercasing keeps lookups independent of the current culture.
				return contents[key.ToLower(System.Globalization.CultureInfo.InvariantCulture)]; 
			}

			// Assigns the object to the key.
			// Replaces the existing object if found.
			set
			{
				if (null == key) throw new ArgumentNullException("key");
				contents[key.ToLower(System.Globalization.CultureInfo.InvariantCulture)] = value;
			}
		}
		#endregion Properties

		#region Methods

		///	<summary>
		///	See <see cref="System.Collections.Hashtable.Add" />.
		///	</summary>
		public void Add(string key, object value)
		{
			if (null == key) throw new ArgumentNullException("key");
			// Throws ArgumentException if a key that differs only by case is already present.
			contents.Add(key.ToLower(System.Globalization.CultureInfo.InvariantCulture), value);
		}
		///	<summary>
		///	See <see cref="System.Collections.Hashtable.Clear" />.
		///	</summary>
		public virtual void Clear()
		{
			contents.Clear();
		}
		///	<summary>
		///	See <see cref="System.Collections.Hashtable.ContainsKey" />.
		///	</summary>
		public virtual bool ContainsKey(string key)
		{
			if (null == key) throw new ArgumentNullException("key");
			return contents.ContainsKey(key.ToLower(System.Globalization.CultureInfo.InvariantCulture));
		}
		///	<summary>
		///	See <see cref="System.Collections.Hashtable.ContainsValue" />.
		///	</summary>
		public virtual bool ContainsValue(object value)
		{
			// Values are compared as stored; no case folding applies to values.
			return contents.ContainsValue(value);
		}
		///	<summary>
		///	See <see cref="System.Collections.Hashtable.CopyTo" />.
		///	</summary>
		public virtual void CopyTo(Array array, int index)
		{
			contents.CopyTo(array, index);
		}
		///	<summary>
		///	See <see cref="System.Collections.Hashtable.Remove" />.
		///	</summary> 
		public virtual void Remove(string key)
		{
			if (null == key) throw new ArgumentNullException("key");
			contents.Remove(key.ToLower(System.Globalization.CultureInfo.InvariantCulture));
		}
		#endregion Methods
		#region IEnumerable Members

		///	<summary>
		///	See <see cref="System.Collections.Hashtable.GetEnumerator" />.
		///	</summary> 
		public System.Collections.IEnumerator GetEnumerator()
		{
			return contents.GetEnumerator();
		}
		#endregion
		#region ICloneable Members

		///	<summary>
		///	Creates a shallow copy of an existing instance.
		///	</summary>
		public object Clone()
		{
			return new StringObjectHashtable(contents);
		}
		#endregion
	}
	///	<summary>
	///	Datapath interface map container implementation.
	///	</summary>
	///	
	///	<remarks>
	///	StringObjectHashtable is used to store all the datapath interfaces
	///	mapped to the datapath keys.
	///	</remarks>
	public class DatapathInterfaceMap : StringObjectHashtable, ComDatapathInterfaceMap
	{
		// List of IDatapathKeys.
		private DatapathKeyList keys = null;

		///	<summary>
		///	Creates a new DatapathInterfaceMap and initializes it with the
		///	passed values.
		///	</summary>
		///	
		///	<param name="mapToCopy">
		///	Instance of Ralsanex.Protocol.Instrument.DatapathInterfaceMap to
		///	copy.
		///	</param>
		///	
		///	<remarks>
		///	Used internally by PortInterfaceFactory. Releases the COM object
		///	passed to it.
		///	</remarks>
		public DatapathInterfaceMap(IDatapathInterfaceMap mapToCopy): base()
		{
			// The keys are copied before any values are read, because the values are looked up by
			// these keys.
			keys = new DatapathKeyList(mapToCopy.Keys);

			for (int i = 0; i < keys.Count; ++i)
			{
				// The calls go through the original-case keys; the base class lowercases them, so
				// two keys differing only by case make Add throw.
				base.Add(keys[i], mapToCopy[keys[i]]);
			} 
			while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(mapToCopy) != 0);
		}

		#region IDatapathInterfaceMap interface implemented by ComInterfaceMap
		///	<summary>
		///	See <see cref="Ralsanex.Protocol.Instrument.DatapathInterfaceMap.Keys" />.
		///	</summary>
		ComDatapathKeyList IDatapathInterfaceMap.Keys
		{
			// Returns the original key list with its casing preserved, unlike the lowercase Keys
			// property from the base class.
			get { return keys; }
		}
		#endregion
	}

	///	<summary>
	///	The FilterStepNumber class is simply an encapsulation of a step number.
	///	</summary>
	///	
	///	<remarks>
	///	The class is used by methods that require a filter when retrieving an
	///	object.
	///	</remarks>

	///	<example>
	///	<b>Example C#:</b>
	///	<code>
	///	InterfaceFactory m_interfaceFactory; // Initialized somewhere.
	///	FilterStepNumber stepNumber(1);
	///	FilterStreamNumber streamNumber(1);
	///	// Filters by step number.
	///	IGfpThresholdStatistic intf = m_interfaceFactory.GetGfpThresholdStatistic(stepNumber);
	///	// Filters by step and stream number.
	///	IGfpThresholdStatistic intf =
	///		m_interfaceFactory.GetGfpThresholdStatistic(stepNumber, streamNumber);
	///	// Filters by loopback number and stream number.
	///	IGfpThresholdStatistic intf =
	///		m_interfaceFactory.GetGfpThresholdStatistic(multiHostLoopbackNumber, streamNumber);
	///	// Filters by port number and stream number.
	///	IGfpThresholdStatistic intf =
	///		m_interfaceFactory.GetGfpThresholdStatistic(portNumber, streamNumber);
	///	// Filters by step and port number.
	///	IGfpThresholdStatistic intf =
	///		m_interfaceFactory.GetGfpThresholdStatistic(stepNumber, portNumber);
	///	</code>
	///	</example>
	public class FilterStepNumber
	{ 
		///	<summary>Maintains the step number.</summary>
		private uint m_stepNumber;

		///	<summary>Creates a filter with the given step number.</summary>
		public FilterStepNumber (uint step)
		{ 
			m_stepNumber = step;
		}

		///	<summary>Returns the step number as a string.</summary>
		///	
		///	<returns>The string representation of the step number.</returns>
		public override string ToString()
		{ 
			// The filter is passed around as text; for example, step 1 gives "1".
			return m_stepNumber.ToString();
		}
	}

	


	///	<summary>
	///	The FilterIgmpGroupNumber class is simply an encapsulation of an IGMP 
	///	group number.
	///	</summary>
	///	
	///	<remarks>
	///	The class is used by methods that require a filter when retrieving an
	///	object.
	///	</remarks>

	///	<example>
	///	<b>Example C#:</b>
	///	<code>
	///	InterfaceFactory m_interfaceFactory; // Initialized somewhere.
	///	FilterIgmpGroupNumber igmpGroupNumber(1);
	///	FilterStreamNumber streamNumber(1);
	///	// Filters by IGMP group number.
	///	IIgmpThresholdStatistic intf = m_interfaceFactory.GetIgmpThresholdStatistic(igmpGroupNumber);
	///	// Filters by IGMP group and stream number.
	///	IIgmpThresholdStatistic intf =
	///		m_interfaceFactory.GetIgmpThresholdStatistic(igmpGroupNumber, streamNumber);
	///	// Filters by port number and stream number.
	///	IIgmpThresholdStatistic intf =
	///		m_interfaceFactory.GetIgmpThresholdStatistic(portNumber, streamNumber);
	///	// Filters by IGMP group and port number.
	///	IIgmpThresholdStatistic intf =
	///		m_interfaceFactory.GetIgmpThresholdStatistic(igmpGroupNumber, portNumber);
	///	</code>
	///	</example>
	public class FilterIgmpGroupNumber
	{ 
		///	<summary>Maintains the IGMP group number.</summary>
		private uint m_igmpGroupNumber;

		///	<summary>Creates a filter with the given IGMP group number.</summary>
		public FilterIgmpGroupNumber (uint igmpGroupNumber)
		{ 
			m_igmpGroupNumber = igmpGroupNumber;
		}

		///	<summary>Returns the IGMP group number as a string.</summary>
		///	
		///	<returns>The string representation of the IGMP group number.</returns>
		public override string ToString()
		{ 
			// Same text form as FilterStepNumber; group 7 gives "7".
			return m_igmpGroupNumber.ToString();
		}
	}
}
