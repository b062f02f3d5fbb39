/*
 * Base for numbered PDF objects, where number 0 means no object number has been assigned yet. The
 * two SetNumberFrom methods draw the next counter value only in that case, so an assigned number
 * is kept, whereas setNumber always overwrites it. getRenderedObjects numbers the object this way
 * before wrapping it in a one-entry list, and references are written as the number followed by " 0
 * R ".
 */
using System;

internal abstract class PdfIndirectObject : IPdfWritable, IReferenceable, System.ICloneable {
	private int number;
	public abstract void writeAsPDF(PdfWriter rc);
	public PdfIndirectObject(int number) {
		this.number = number;
	}
	public void setNumber(int n) {
		this.number = n;
	}
	public PdfIndirectObject SetNumberFromReference(SequenceCounter counter) {
		if (counter != null && this.number == 0) {
			this.setNumber(counter.Next());
		}
		return this;
	}
	public PdfIndirectObject SetNumberFromWriter(PdfWriter writer) {
		if (this.number == 0) {
			SequenceCounter counter = writer.GetRenderOptions();
			if (counter != null) {
				this.setNumber(counter.Next());
			}
		}
		return this;
	}
	public int getNumber() {
		return this.number;
	}
	public void getReference(PdfWriter rc) {
		rc.WriteInt(this.number);
		rc.WriteString(" 0 R ");
	}
	public virtual VisitableList getRenderedObjects(PdfWriter rc) {
		VisitableList list = new VisitableList();
		this.SetNumberFromWriter(rc);
		list.Add(new PdfObjectEntry(rc, this));
		return list;
	}
	public virtual object Clone() {
		object result;
		try {
			// Shallow copy: the clone keeps the same number, so both objects write the same
			// reference until one of them is renumbered.
			PdfIndirectObject copy = (PdfIndirectObject)base.MemberwiseClone();
			result = copy;
		} catch (System.Exception ex) {
			throw new torbera.exceptions.TORBERAException(ex);
		}
		return result;
	}
	public virtual void freeSpace() {
	}
}
