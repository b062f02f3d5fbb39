namespace Ralsanex.Oltsx
{
	using System;
	using System.Collections;
	          using System.Collections.Generic;
	using System.Xml.Serialization;
	using System.Runtime.Serialization;
	using System.ComponentModel;
	using Kernos;

	
	/// <summary>
	/// Generic link documentation object.
	/// </summary>
	/// <remarks>
	/// To support serialization correctly it's implemented here the ISerializable
	/// interface and all objects derived from this that need to be serializable will implement
	/// the "GetObjectData" method and declare the deserialization constructor as described in
	/// ISerializable page in MSDN.
	/// </remarks>
	[Serializable]
	public class Diagnostic : ICloneable, ISerializableInfo
	{
		          /// <summary>
		          /// Stored as UTC; the DateTime setter treats an unspecified kind as UTC and
		          /// rejects local times.
		          /// </summary>
		          private DateTime dateTime;
		          private DiagnosticData data;
		          private bool visible = true;
		          private string typeName = string.Empty;
		
		          public Diagnostic()
			:
			base()
		          {
			// A new diagnostic is stamped with the moment it was created, in UTC.
			dateTime = DateTime.UtcNow;
		          }
		
		          [CLSCompliant(false)]
		  protected Diagnostic(ISerializationInfo info, StreamingContext context)
		          {
			if (info == null)
			{
				          throw new ArgumentNullException("info");
			}
			
			// A missing or unreadable entry stops reading at that point and is only written to
			// debug output, so fields read later keep their defaults instead of failing the load.
			try
			{
				          dateTime = info.GetDateTime("dateTime");
				      visible = info.GetBoolean("visible");
				      typeName = info.GetString("typeName");
				
				// Read dictionary items
				string[] keys = (string[])info.GetValue("keys", typeof(string[]));
				object[] values = (object[])info.GetValue("values", typeof(object[]));
				if (keys != null && values != null)
				{
					// Keys and values are paired by index; if the arrays differ in length, the
					// extra items of the longer one are dropped.
					int count = Math.Min(keys.Length, values.Length);
					// With no pairs, data stays null rather than becoming an empty dictionary,
					// matching what GetObjectData writes for null data.
					if (count > 0)
					{
						          data = new DiagnosticData();
						 
						for (int i = 0; i < count; ++i)
						{
							  data.Add(keys[i], values[i]);
						}
					}
				}
			}
			catch (SerializationException ex)
			{
				          System.Diagnostics.Debug.WriteLine(ex.Message);
			}
		          }
		
		 
		
		          [CLSCompliant(false)]
		  public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		          {
			if (info == null)
			{
				          throw new ArgumentNullException("info");
			}
			
			info.AddValue("dateTime", dateTime);
			info.AddValue("visible", visible);
			// TypeName is written, not the field, so a subclass stores its own full type name and
			// GetTyped can rebuild that type later.
			info.AddValue("typeName", TypeName);
			
			// Write dictionary items
			if (data != null)
			{
				string[] keys = new string[data.Count];
				object[] values = new object[data.Count];
				// Keys and Values of the same dictionary are copied in matching order, so keys[i]
				// pairs with values[i] when read back.
				data.Keys.CopyTo(keys, 0);
				data.Values.CopyTo(values, 0);
				info.AddValue("keys", keys);
				info.AddValue("values", values);
			}
		          }
		
		          /// <summary>
		          /// Runs before the fields are filled, so visible is true when the stream carries
		          /// no "visible" entry.
		          /// </summary>
		          [EditorBrowsable(EditorBrowsableState.Never)]
		          [OnDeserializing]
		  internal void OnDeserializing(StreamingContext context)
		          {
			// IMPORTANT NOTE: "visible" field default value is TRUE,
			// however when deserializing a Diagnostic object, if visible property has not been set explicitly, it will be false.
			visible = true;
		          }
		
		          [EditorBrowsable(EditorBrowsableState.Never)]
		          [OnDeserialized]
		  internal void OnDeserialized(StreamingContext context)
		          {
			// Keeps TypeName from returning null after deserialization, since its setter never
			// stores null.
			if (this.typeName == null)
			{
				          typeName = string.Empty;
			}
		          }
		
		          /// <summary>
		/// Create a field-by-field copy of the current object.
		/// </summary>
		public virtual object Clone()
		          {
			// MemberwiseClone shares data with the original; subclasses deep-copy reference
			// members in CloneReferenceMembers.
			Diagnostic c = (Diagnostic)MemberwiseClone();
			c.CloneReferenceMembers();
			return c;
		          }
		
		          /// <summary>
		/// Deep copy reference members.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		          {
		          }
		
		
		
		 
		
		          /// <summary>
		          /// Turns a subclass instance into a plain Diagnostic holding its type name, so it
		          /// can be read without the subclass; a plain Diagnostic is returned as it is, not
		          /// copied. The data dictionary is shared, not copied.
		          /// </summary>
		          internal static Diagnostic GetUntyped(Diagnostic linkReport)
		          {
			Diagnostic result;
			
			if (linkReport.GetType().Equals(typeof(Diagnostic)))
			{
				result = linkReport;
			}
			else
			{
				result = new Diagnostic();
				result.dateTime = linkReport.dateTime;
				result.visible = linkReport.visible;
				result.typeName = linkReport.TypeName;
				result.data = linkReport.Data;
			}
			
			return result;
		          }
		
		          internal static Diagnostic GetTyped(Diagnostic linkReport)
		          {
			Diagnostic result = linkReport;
			
			// Only a plain Diagnostic is rebuilt; an instance that is already a subclass is
			// returned unchanged.
			if (linkReport.GetType().Equals(typeof(Diagnostic)))
			{
				string typeName = linkReport.TypeName;
				// The type is looked up in the assembly that defines Diagnostic, and needs a public
				// parameterless constructor; when it is not found, the plain instance is returned.
				Type reportType = typeof(Diagnostic).Assembly.GetType(typeName);
				if (reportType != null)
				{
					result = (Diagnostic)Activator.CreateInstance(reportType);
					result.dateTime = linkReport.dateTime;
					result.visible = linkReport.visible;
					result.Data = linkReport.Data;
				}
			}
			
			return result;
		          }
		
		
		          public override string ToString()
		          {
			return Title;
		          }
		 
		
		          /// <summary>
		/// Gets or sets the generation date of this link report.
		/// </summary>
		public DateTime DateTime {
			get { return dateTime; }
			set
			{
				// Unspecified is taken as UTC; Local throws, so the stored value is always UTC.
				if(value.Kind == DateTimeKind.Unspecified) {
					value = DateTime.SpecifyKind(value, DateTimeKind.Utc);
				} else if(value.Kind != DateTimeKind.Utc) {
					throw new ArgumentException("The given DateTime is not UTC.");
				}
				dateTime = value;
			}
		}
		
		public bool Visible {
			get { return visible; }
			set { this.visible = value; }
		}
		
		/// <summary>
		/// On a subclass this returns the runtime type's full name and ignores the stored field;
		/// the setter only matters for a plain Diagnostic.
		/// </summary>
		public string TypeName {
			get
			{
				if (GetType().Equals(typeof(Diagnostic)))
				{
					return typeName;
				}
				else
				{
					return GetType().FullName;
				}
			}
			set
			{
				// Null is stored as empty so the getter never returns null.
				if (string.IsNullOrEmpty(value))
				{
					typeName = string.Empty;
				}
				else
				{
					typeName = value;
				}
			}
		}
		
		/// <summary>
		/// Generic data structure to store link report information.
		/// </summary>
		/// <seealso cref="DiagnosticData"/>
		[XmlIgnore]
		public virtual DiagnosticData Data {
			get { return data; }
			set { this.data = value; }
		}
		
		/// <summary>
		/// Used only with the Xml Serializer which does not support serialization of Dictionaries.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlArray("Data")]
		 
		[XmlArrayItem("KeyValueOfstringanyType")]
		public DictionaryEntry[] XmlData
		          {
				// Rebuilt on every get; editing the returned array does not change data.
				get
			{
				DictionaryEntry[] result;
				
				if (data != null)
				{
					result = new DictionaryEntry[data.Count];
					int i = 0;
					foreach(KeyValuePair<string,object> pair in data)
					{
						result[i] = new DictionaryEntry(pair.Key, pair.Value);
						++i;
					}
				}
				else
				{
					result = new DictionaryEntry[0];
				}
				return result;
			}
			set
			{
				// Null or empty input leaves the current data as it is instead of clearing it.
				if (value != null && value.Length > 0)
				{
					data = new DiagnosticData();
					foreach(DictionaryEntry pair in value)
					{
						// Key.ToString() throws on a null key, and a duplicate key makes Add
						// throw.
						data.Add(pair.Key.ToString(), pair.Value);
					}
				}
			}
		          }
		
		public virtual DiagnosticType Type
		          {
				get { return DiagnosticType.Unspecified; }
		          }
		
		public virtual string Title
		          {
				get { return string.Empty; }
		          }
		
		public virtual string Description
		          {
				get { return string.Empty; }
		          }
		
		/// <summary>
		/// The header line is always added; when deep is true, Description is split on ';' and each
		/// part becomes a Common line, so a Description of "a;b" gives three lines.
		/// </summary>
		public DiagnosticLine[] ToDiagnosticLines(bool deep)
		{
			List<DiagnosticLine> result = new List<DiagnosticLine>();
			//the head
			string head = Title;
			result.Add(new DiagnosticLine(head, DiagnosticLineType.Header));
			if(deep)
			{
				string desc = Description;
				if(!string.IsNullOrEmpty(desc))
				{
					string[] pars = desc.Split(new char[]{';'});
					if(pars != null)
					{
						//the description
						foreach(string par in pars)
						{
							result.Add(new DiagnosticLine(par, DiagnosticLineType.Common));
						}
					}
				}
			}
			
			return result.ToArray();
		}
	}
}
