namespace xslfo.collections {
	public class GenericMap : System.Collections.Hashtable {
		/// <summary>Special for IBEX, no overhead creation</summary>
		public GenericMap() : base() {}

		/// <summary>Special for IBEX, copy constructor</summary>
		public GenericMap(xslfo.collections.GenericMap other) : base(other) {}
		/// <summary>
		/// <para>
		/// Provides a shallow copy of the Hashtable.  Specifically, does not create new instances of the table,
		/// key or values, however if your key or value implements ICloneable, then the ICloneable.Clone() is used
		/// to creat the new instance placement into the Hashtable and returned to the client caller.
		/// </para>
		/// </summary>
		/// <returns>new object which is either a shallow, or deep copy of the original object.</returns>

		public override object Clone() {
			xslfo.collections.GenericMap theClone = new xslfo.collections.GenericMap();
			System.Collections.IDictionaryEnumerator iter = this.GetEnumerator();
			while (iter.MoveNext()) {
				System.Collections.DictionaryEntry kvp = (System.Collections.DictionaryEntry)iter.Current;
				object keyClone = kvp.Key;
				object valueClone = kvp.Value;
				if (kvp.Key is System.ICloneable) {
					System.ICloneable keyClonable = (System.ICloneable)kvp.Key;
					keyClone = keyClonable.Clone();
				}
				if (kvp.Key != null && kvp.Value is System.ICloneable) {
					System.ICloneable valueClonable = (System.ICloneable)kvp.Value;
					valueClone = valueClonable.Clone();
				}

				theClone.Add(keyClone, valueClone);
			}
			return theClone;
		}

		public int getInt(object key) {
			return ((int)this[key]);
		}

		public long getLong(object key) {
			return ((long)this[key]);
		}

		public short getShort(object key) {
			return ((short)this[key]);
		}

		public string getString(object key) {
			return ((string)this[key]);
		}
		public void setString(string key, string value) {
			this[key] = value;
		}
		public void setObject(int key, object value) {
			this[key] = value;
		}
		public void setObject(object key, object value) {
			this[key] = value;
		}

		public object getObject(int key) {
			return this[key];
		}

		public object getObject(string key) {
			return this[key];
		}

		public object getObject(object key) {
			return this[key];
		}

		public char getChar(object key, char defaultValue) {
			object o = this[key];
			if (o is char) {
				return (char)o;
			}
			else {
				return defaultValue;
			}
		}

		public int size() {
			return this.Count;
		}
	}
}
