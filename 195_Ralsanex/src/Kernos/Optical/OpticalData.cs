using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using System.Collections.ObjectModel;
using Ralsanex.Umm;
using System.Collections.Generic;
using Ralsanex.Platform.Definitions;

namespace Ralsanex.Kernos.Optical
{
#pragma warning disable 1591
	/// <summary>
	/// Holds every measure in one list; the typed CD, PMD and PM collections are views filtered
	/// from it and are never serialized themselves.
	/// </summary>
	[Serializable]
	[ComVisible (true)]
	[Guid ("B8B8B148-D223-4114-87EA-81CC05C63DB6")]
	[DataContract]
	public class OpticalData : ICloneable, ISerializableInfo, IOpticalFile, ISerializable
	{
		private MeasureCollection measures;
		[NonSerialized]
		private CDMeasureCollection cdMeasures;
		[NonSerialized]
		private PmdMeasureCollection pmdMeasures;
		[NonSerialized]
		private PMMeasureCollection pmMeasures;

		public OpticalData ()
		{
			this.measures = new MeasureCollection ();
			// The filtered views wrap this.measures, so they must be rebuilt whenever that field
			// is replaced, or they keep showing the old list.
			this.cdMeasures = new CDMeasureCollection ((IList<CDMeasure>) new CollectionFilter<CDMeasure> (this.measures));
			this.pmdMeasures = new PmdMeasureCollection ((IList<PmdMeasure>) new CollectionFilter<PmdMeasure> (this.measures));
			this.pmMeasures = new PMMeasureCollection ((IList<PMMeasure>) new CollectionFilter<PMMeasure> (this.measures));
		}

		[CLSCompliant (false)]
		protected OpticalData (ISerializationInfo info, StreamingContext context)
		{
			try
			{
				// Streams written under the older, class-qualified key are read from the fallback
				// below; if neither key exists, the second lookup's exception leaves the
				// constructor.
				this.measures = (MeasureCollection) info.GetValue ("measures", typeof (MeasureCollection));
			}
			catch (SerializationException)
			{
				this.measures = (MeasureCollection) info.GetValue ("OpticalData+measures", typeof (MeasureCollection));
			}
			// The views are rebuilt here because their fields are NonSerialized and arrive null.
			this.cdMeasures = new CDMeasureCollection ((IList<CDMeasure>) new CollectionFilter<CDMeasure> (this.measures));
			this.pmdMeasures = new PmdMeasureCollection ((IList<PmdMeasure>) new CollectionFilter<PmdMeasure> (this.measures));
			this.pmMeasures = new PMMeasureCollection ((IList<PMMeasure>) new CollectionFilter<PMMeasure> (this.measures));
		}

		[CLSCompliant (false)]
		public virtual void GetObjectData (ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException ("info");
			}
			// Only the base list is written; the typed views are derived from it on load.
			info.AddValue ("measures", this.measures);
		}

		[OnDeserialized]
		[EditorBrowsable (EditorBrowsableState.Never)]
		internal void OnDeserialized (StreamingContext context)
		{
			// Leaves an empty list when the serializer left the field null, so Measures never
			// returns null after loading.
			if (this.measures == null)
			{
				this.measures = new MeasureCollection ();
				this.cdMeasures = new CDMeasureCollection ((IList<CDMeasure>) new CollectionFilter<CDMeasure> (this.measures));
				this.pmdMeasures = new PmdMeasureCollection ((IList<PmdMeasure>) new CollectionFilter<PmdMeasure> (this.measures));
				this.pmMeasures = new PMMeasureCollection ((IList<PMMeasure>) new CollectionFilter<PMMeasure> (this.measures));
			}
		}

		[return: MarshalAs (UnmanagedType.IDispatch)]
		public virtual object Clone ()
		{
			// MemberwiseClone shares the list and the views with the source; CloneReferenceMembers
			// replaces both so that edits to the copy stay out of the original.
			OpticalData data = (OpticalData) this.MemberwiseClone ();
			data.CloneReferenceMembers ();
			return data;
		}

		protected virtual void CloneReferenceMembers ()
		{
			ICloneable thisMeasures = this.measures;
			if (thisMeasures != null)
			{
				this.measures = (MeasureCollection) thisMeasures.Clone ();
			}

			// Must run after the list is cloned, since views built earlier would still filter the
			// source's list.
			this.cdMeasures = new CDMeasureCollection ((IList<CDMeasure>) new CollectionFilter<CDMeasure> (this.measures));
			this.pmdMeasures = new PmdMeasureCollection ((IList<PmdMeasure>) new CollectionFilter<PmdMeasure> (this.measures));
			this.pmMeasures = new PMMeasureCollection ((IList<PMMeasure>) new CollectionFilter<PMMeasure> (this.measures));
		}

		[DataMemberAttribute (IsRequired = false)]
		public MeasureCollection Measures
		{
			get
			{
				return this.measures;
			}
			// Null is refused because the getter, the views and the IOpticalFile members all
			// assume a list is present.
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException ();
				}
				this.measures = value;

				this.cdMeasures = new CDMeasureCollection ((IList<CDMeasure>) new CollectionFilter<CDMeasure> (this.measures));
				this.pmdMeasures = new PmdMeasureCollection ((IList<PmdMeasure>) new CollectionFilter<PmdMeasure> (this.measures));
				this.pmMeasures = new PMMeasureCollection ((IList<PMMeasure>) new CollectionFilter<PMMeasure> (this.measures));
			}
		}

		[XmlIgnore]
		public CDMeasureCollection CDMeasures
		{
			get { return this.cdMeasures; }
		}

		[XmlIgnore]
		public PmdMeasureCollection PmdMeasures
		{
			get { return this.pmdMeasures; }
		}

		[XmlIgnore]
		public PMMeasureCollection PMMeasures
		{
			get { return this.pmMeasures; }
		}

		List<IMeasure> IMeasures
		{
			get
			{
				// Copies into a new list each time, so results from the IOpticalFile members are
				// snapshots and adding to them never changes this data set.
				List<IMeasure> list = new List<IMeasure> (this.measures.Count);
				for (int index = 0; index < this.measures.Count; index++)
				{
					list.Add ((IMeasure) this.measures[index]);
				}
				return list;
			}
		}

		Collection<IMeasure> IOpticalFile.Measures
		{
			get { return new Collection<IMeasure> (this.IMeasures); }
		}

		IMeasure IOpticalFile.FindMeasure (Predicate<IMeasure> pPredicate)
		{
			return this.IMeasures.Find (pPredicate);
		}

		ReadOnlyCollection<IMeasure> IOpticalFile.FindMeasures (Predicate<IMeasure> pPredicate)
		{
			return new ReadOnlyCollection<IMeasure> (this.IMeasures.FindAll (pPredicate));
		}

		void IOpticalElement.Accept (IOpticalVisitor pVisitor)
		{
			pVisitor.Visit ((IOpticalFile) this);
		}

		/// <summary>
		/// Reads a property by name. Passing a Type reads a static property; any other object reads
		/// an instance property. The value comes back as the enum's underlying integer, e.g. an
		/// int-backed enum member stored as 2 returns 2.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Never)]
		public static object GetEnumValue (object obj, string propertyName)
		{
			Type type = obj as Type;
			PropertyInfo info;
			if (type != null)
			{
				// obj is cleared afterwards because a static property must be read with a null
				// target.
				info = type.GetProperty (propertyName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, null, null, new Type[0], null);
				obj = null;
			}
			else
			{
				info = obj.GetType ().GetProperty (propertyName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, null, new Type[0], null);
			}
			return System.Convert.ChangeType (info.GetValue (obj, null), Enum.GetUnderlyingType (info.PropertyType), CultureInfo.InvariantCulture);
		}

		[EditorBrowsable (EditorBrowsableState.Never)]
		public static void SetEnumValue (object obj, string propertyName, object enumValue)
		{
			Type type = obj as Type;
			PropertyInfo info;
			if (type != null)
			{
				info = type.GetProperty (propertyName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, null, null, new Type[0], null);
				obj = null;
			}
			else
			{
				info = obj.GetType ().GetProperty (propertyName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, null, new Type[0], null);
			}
			info.SetValue (obj, enumValue, null);
		}

		[EditorBrowsable (EditorBrowsableState.Never)]
		public static string GetEnumString (object obj, string propertyName)
		{
			Type type = obj as Type;
			PropertyInfo info;
			if (type != null)
			{
				info = type.GetProperty (propertyName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, null, null, new Type[0], null);
				obj = null;
			}
			else
			{
				info = obj.GetType ().GetProperty (propertyName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, null, new Type[0], null);
			}
			return info.GetValue (obj, null).ToString ();
		}

		[EditorBrowsable (EditorBrowsableState.Never)]
		public static void SetEnumString (object obj, string propertyName, string enumValue)
		{
			Type type = obj as Type;
			PropertyInfo info;
			if (type != null)
			{
				info = type.GetProperty (propertyName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, null, null, new Type[0], null);
				obj = null;
			}
			else
			{
				info = obj.GetType ().GetProperty (propertyName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, null, new Type[0], null);
			}
			// Parsing ignores case, so "forward" and "Forward" give the same member when such a
			// name exists.
			info.SetValue (obj, Enum.Parse (info.PropertyType, enumValue, true), null);
		}

		#region serialization, deprecated

		/// <summary>
		/// Adapts the framework SerializationInfo to the shared ISerializationInfo path, so both
		/// formats read the same keys.
		/// </summary>
		protected OpticalData (SerializationInfo info, StreamingContext context)
			: this (new SerializationInfoWrapper (info), context)
		{}

		[SecurityPermission (SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData (SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData (new SerializationInfoWrapper (info), context);
		}
		#endregion

		/// <summary>
		/// Matches by prefix of the full name against assemblies already loaded, so a request for a
		/// plain name such as "Asm" finds a loaded "Asm, Version=..., Culture=...".
		/// </summary>
		private static Assembly AssemblyResolve (object sender, ResolveEventArgs e)
		{
			Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies ();
			string simpleName = new AssemblyName (e.Name).Name;
			foreach (Assembly assembly in assemblies)
			{
				if (assembly.FullName.StartsWith (e.Name, StringComparison.OrdinalIgnoreCase)
					&& string.Equals (assembly.GetName ().Name, simpleName, StringComparison.OrdinalIgnoreCase))
				{
					return assembly;
				}
			}
			return null;
		}

		[EditorBrowsable (EditorBrowsableState.Never)]
		public static void RegisterAssemblyResolve ()
		{
			// Each registration adds a handler; it has to be paired with one
			// UnregisterAssemblyResolve to remove it.
			AppDomain.CurrentDomain.AssemblyResolve += AssemblyResolve;
		}

		[EditorBrowsable (EditorBrowsableState.Never)]
		public static void UnregisterAssemblyResolve ()
		{
			AppDomain.CurrentDomain.AssemblyResolve -= AssemblyResolve;
		}
	}
#pragma warning restore 1591
}
