/*
 * Keeps an ordered list of Diagnostic reports and carries it through custom serialization, deep
 * cloning and conversion between typed and untyped forms. GetObjectData writes the items as one
 * array under "items". The deserialization constructor only parks that array in the non-serialized
 * loadedItems field, and OnDeserialization appends it to the collection afterwards. AddUnique and
 * Remove(Type) filter by runtime type, and the two static factories pass every element through
 * Diagnostic.GetUntyped or Diagnostic.GetTyped.
 */
namespace Ralsanex.Oltsx
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Runtime.Serialization;
	          using System.ComponentModel;
	using Kernos;
	 

	
	/// <summary>
	/// A collection of Diagnostic objects.
	/// </summary>
	[Serializable]
	public class DiagnosticCollection : Collection<Diagnostic>, ICloneable, ISerializableInfo, IDeserializationCallback
	{
		[NonSerialized]
		private Diagnostic[] loadedItems;
		
		
		public DiagnosticCollection()
			:
			base()
		{
		}
		
		
		public DiagnosticCollection(IList<Diagnostic> list)
			:
			base(list)
		{
		}
		
		
		[CLSCompliant(false)]
		protected DiagnosticCollection(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			
			loadedItems = (Diagnostic[])info.GetValue("items", typeof(Diagnostic[]));
		}
		
		
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender)
		{
			if (loadedItems != null)
			{
				foreach(Diagnostic item in loadedItems)
				{
					base.Add(item);
				}
				// Cleared after copying so that a repeated callback cannot append the same items
				// twice.
				loadedItems = null;
			}
		}
		
		
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			
			Diagnostic[] temp = new Diagnostic[this.Count];
			this.CopyTo(temp, 0);
			info.AddValue("items", temp);
		}
		
		
		/// <summary>
		/// Create a field-by-field copy of this object.
		/// </summary>
		public virtual object Clone()
		{
			DiagnosticCollection result = new DiagnosticCollection();
			
			// Null entries stay null. Every other entry goes through its own Clone, which in
			// Diagnostic is a memberwise copy, so the copies still share their Data dictionaries.
			foreach(Diagnostic item in Items)
			{
				if(item != null)
				{
					result.Add((Diagnostic)item.Clone());
				}
				else
				{
					result.Add(item);
				}
			}
			return result;
		}
		
		
		public void AddUnique(Diagnostic linkReport) {
			Type t = linkReport.GetType();
			foreach(Diagnostic value in this) {
				// Compares exact runtime types, so a subclass instance does not block its base
				// type. Adding a second MacrobendDiagnostic is silently skipped, and linkReport
				// must not be null.
				if(value.GetType() == t) {
					return;
				}
			}
			Add(linkReport);
		}
		
		public void Remove(Type type) {
			if(type == null) {
				throw new ArgumentNullException("type");
			}
			int i = 0;
			// i only advances when nothing was removed, because RemoveAt shifts later items down.
			// Removing A from [A, B, A] leaves [B]. IsInstanceOfType also matches subclasses of
			// type.
			while(i < Count) {
				if(type.IsInstanceOfType(this[i])) {
					RemoveAt(i);
				} else {
					i++;
				}
			}
		}
		
		public static DiagnosticCollection CreateUntypedCollection(IEnumerable<Diagnostic> coll) {
			DiagnosticCollection result = new DiagnosticCollection();
			if(coll != null) {
				foreach(Diagnostic item in coll) {
					result.Add(Diagnostic.GetUntyped(item));
				}
			}
			return result;
		}
		
		public static DiagnosticCollection CreateTypedCollection(IEnumerable<Diagnostic> coll) {
			DiagnosticCollection result = new DiagnosticCollection();
			if(coll != null) {
				foreach(Diagnostic item in coll) {
					result.Add(Diagnostic.GetTyped(item));
				}
			}
			return result;
		}
	}
}
