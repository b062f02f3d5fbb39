internal class VisitableList : System.Collections.ArrayList, System.ICloneable, IVisitable {
	public VisitableList() : base() {

	}

	/// <summary>Special for IBEX, copy constructor</summary>
	public VisitableList(VisitableList other) : base(other) {

	}

	public VisitableList(int size) : base(size) {
	}

	public override object Clone()
	{	
		VisitableList retVal = new VisitableList();
		foreach (System.ICloneable listObj in this) {
			retVal.Add(listObj.Clone());
		}
		return retVal;
	}

	/// <summary>
	/// Gets the element at the specified index.
	/// </summary>
	/// <param name="index">The zero-based index of the element to get.</param>
	public object GetAt(int index)
	{
		return this[index];
	}

	/// <summary>
	/// <para>Indicates if the List is empty</para>
	/// </summary>
	/// <returns>true if the list is empty, false otherwise</returns>

	public bool IsEmptyList()
	{
		return (this.IsEmpty());
	}

	/// <summary>
	/// Replaces the element at the specified position in this list with the specified element.
	/// </summary>
	/// <param name="index">The zero-based index of the element to replace.</param>
	/// <param name="obj">The new value of the element at <paramref>index</paramref>.</param>
	public void SetAt(int index, object obj)
	{
		this[index] = obj;
	}

	/// <summary>
	/// Returns the head (first element) of this Queue.
	/// </summary>
	public object PeekFirst()
	{
		if (this.Count == 0) {
			return null;
		}
		return this[0];
	}

	/// <summary>
	/// Returns the tail (last element) of this Queue.
	/// </summary>
	public object PeekLast()
	{
		if (this.Count == 0) {
			return null;
		}
		return this[this.Count - 1];
	}

	/// <summary>
	/// Retrieves and removes the head (first element) of this Queue.
	/// </summary>
	public object RemoveFirst()
	{
		if (this.Count == 0) {
			return null;
		}
		object item = this[0];
		this.RemoveAt(0);
		return item;
	}

	/// <summary>
	/// Retrieves and removes the tail (last element) of this Queue.
	/// </summary>
	public object RemoveLast()
	{
		if (this.Count == 0) {
			return null;
		}
		object item = this[this.Count - 1];
		this.RemoveAt(this.Count - 1);
		return item;
	}

	public bool IsEmpty()
	{
		return this.Count == 0;
	}

	public int Size()
	{
		return this.Count;
	}

	public void AddItem(object val)
	{
		this.Add(val);
	}

	public void AddAll(VisitableList toAdd)
	{
		if (toAdd == null || toAdd.Size() == 0) {
			return;
		}
		this.AddRange(toAdd);
	}

	public bool ContainsLong(long val)
	{
		return this.Contains(val);
	}

	public void PushFirst (object obj){
		this.Insert(0, obj);
	}

	/// <summary>
	/// removes all items within the list from index to the end of the list.
	/// </summary>
	/// <param name="index"></param>
	public void TruncateTo(int index) {
		if (this.Size() > index) {
			this.RemoveRange(index, this.Size() - index);
		}
	}

	public void accept(IVisitor visitor) {
		if (this.Size() < 1) {
			return;
		}
		foreach (object val in this) {
			if (val is IVisitable) {
				IVisitable visitable = (IVisitable)val;
				visitable.accept(visitor);
			}
		}
	}

	/// <summary>
	/// returns a copy of the list in reverse order
	/// </summary>
	public VisitableList Reversed() {
		VisitableList rv = new VisitableList();
		object[] list = this.ToArray();
		for (int xRef = list.Length - 1; xRef >= 0; xRef --) {
			rv.AddItem(list[xRef]);	
		}
		return rv;
	}
}
