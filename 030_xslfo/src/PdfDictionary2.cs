/*
 * Collects PDF name keys with their values in one map and writes them between the writer's
 * separators as a numbered object. Setting a key again replaces its earlier value. The PdfValue
 * and PdfIndirectRef overloads of addEntry ignore a call with a null key or value, while the
 * PdfIndirectObject overload stores whatever it gets. writeEntries later skips any null key or
 * value.
 */
using System;
using System.Collections;

internal class PdfDictionary2 : PdfIndirectObject, System.ICloneable {
	protected xslfo.collections.GenericMap entries = new xslfo.collections.GenericMap();
	public PdfDictionary2()
		: base(0) {
	}
	public PdfDictionary2(int number)
		: base(number) {
	}
	public virtual void addEntry(PdfName key, PdfIndirectObject obj) {
		this.entries[key] = obj;
	}
	public bool ContainsKey(PdfName key) {
		return this.entries.ContainsKey(key);
	}
	public virtual void addEntry(PdfName key, PdfValue obj) {
		if (key == null || obj == null) {
			return;
		}
		this.entries[key] = obj;
	}
	public virtual void addEntry(PdfName key, PdfIndirectRef obj) {
		if (key == null || obj == null) {
			return;
		}
		this.entries[key] = obj;
	}
	/// <summary>
	/// This writes each key and value pair, skipping null keys or values; the
	/// order follows the map's enumeration.
	/// </summary>
	protected void writeEntries(PdfWriter writer) {
		System.Collections.IDictionaryEnumerator enumerator = this.entries.GetEnumerator();
		while (enumerator.MoveNext()) {
			System.Collections.DictionaryEntry dictionaryEntry = (System.Collections.DictionaryEntry)enumerator.Current;
			IPdfWritable key = (IPdfWritable)dictionaryEntry.Key;
			IPdfWritable value = (IPdfWritable)dictionaryEntry.Value;
			if (key != null && value != null) {
				key.writeAsPDF(writer);
				writer.WriteSpace();
				value.writeAsPDF(writer);
				writer.WriteTrailerBytes();
			}
		}
	}
	public override void writeAsPDF(PdfWriter rc) {
		rc.WriteObjectStart(this.getNumber());
		rc.WriteSeparator();
		this.writeEntries(rc);
		rc.WriteAltSeparator();
		rc.WriteEndObject();
	}
	/// <summary>
	/// Copies every key and value from other into this map. Keys present in both take other's
	/// value, and keys found only here are kept.
	/// </summary>
	public void CopyEntriesFrom(PdfDictionary2 other) {
		xslfo.collections.GenericMap source = other.entries;
		System.Collections.IDictionaryEnumerator enumerator = source.GetEnumerator();
		while (enumerator.MoveNext()) {
			System.Collections.DictionaryEntry dictionaryEntry = (System.Collections.DictionaryEntry)enumerator.Current;
			this.entries[dictionaryEntry.Key] = dictionaryEntry.Value;
		}
	}
	public override object Clone() {
		PdfDictionary2 copy = (PdfDictionary2)base.Clone();
		// The copy gets a new map, so entries added later to either dictionary do not appear in
		// the other. MemberwiseClone alone would leave both sharing one map.
		copy.entries = new xslfo.collections.GenericMap(this.entries);
		return copy;
	}
	public override void freeSpace() {
		this.entries.Clear();
		base.freeSpace();
	}
}
