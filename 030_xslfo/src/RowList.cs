/// <summary>
/// Doubly linked list of table rows. count has to match the number of nodes, and head and tail are
/// null only when count is 0.
/// </summary>
internal class RowList : System.ICloneable, IVisitable {
    private int count;
    private int modificationCount;
    private ListNode head;
    private ListNode tail;
    /// <summary>
    /// This is a deep copy: each row is cloned, so the copy shares no rows with this list.
    /// </summary>
    public object Clone() {
        RowList a = new RowList();
        if (count > 0) {
            for (ListNode b = head; b != null; b = b.Next) {
                TableRow c = (TableRow)b.Value.Clone();
                a.Append(c);
            }
        }
        return a;
    }
    public TableRow GetRow(int a) {
        ListNode b;
        int c;
        // Throws when a >= count. A negative index skips the loop and returns the head row.
        if (count <= a) {
            object[] d = new object[4];
            d[0] = "rowcollection index out of range, requested index ";
            d[1] = a;
            d[2] = " size is ";
            d[3] = count;
            throw new torbera.exceptions.TORBERAException(string.Concat(d));
        }
        b = head;
        for (c = 0; c < a; c++) {
            b = b.Next;
        }
        return b.Value;
    }
    public TableRow GetLastRow() {
        if (count == 0) {
            return null;
        }
        return tail.Value;
    }
    public ListNode GetHeadNode() {
        return head;
    }
    public ListNode GetTailNode() {
        return tail;
    }
    public TableRow GetFirstRow() {
        if (count == 0) {
            return null;
        }
        return head.Value;
    }
    public bool IsEmpty() {
        return count == 0;
    }
    public int GetCount() {
        return count;
    }
    public TableRow RemoveFirst() {
        if (head == null) {
            throw new System.Exception("RemoveFirst called on empty list");
        }
        TableRow a = null;
        // With one node both ends are cleared so head and tail stay consistent.
        if (count == 1) {
            a = head.Value;
            head = tail = null;
            count = 0;
        } else {
            a = head.Value;
            head = head.Next;
            head.Previous = null;
            count--;
        }
        modificationCount++;
        return a;
    }
    public TableRow RemoveLast() {
        if (head == null) {
            throw new System.Exception("RemoveLast called on empty list");
        }
        TableRow a = null;
        if (count == 1) {
            a = head.Value;
            head = tail = null;
            count = 0;
        } else {
            a = tail.Value;
            tail = tail.Previous;
            tail.Next = null;
            count--;
        }
        modificationCount++;
        return a;
    }
    /// <summary>
    /// Index 0 and the last index go through the end removers, which keep head and tail right. An
    /// index that is out of range removes nothing, yet the modification count still goes up.
    /// </summary>
    public void RemoveAt(int a) {
        ListNode d;
        bool c;
        int e;
        if (head == null) {
            return;
        }
        if (a == 0) {
            RemoveFirst();
        } else if (a + 1 == count) {
            RemoveLast();
        } else {
            ListNode b = head;
            if (b != null) {
                c = true;
                for (e = 0; e < a; e++) {
                    b = b.Next;
                    if (b == null) {
                        c = false;
                        break;
                    }
                }
                if (c && b != null) {
                    if (b.Next == null) {
                        d = b.Previous;
                        d.Next = null;
                        tail = d;
                    } else {
                        d = b.Previous;
                        d.Next = b.Next;
                        b.Next.Previous = d;
                    }
                    count--;
                }
            }
        }
        modificationCount++;
    }
    /// <summary>
    /// Rows are matched by reference, and only the first match is removed. With count 1 the single
    /// node is removed only when it matches.
    /// </summary>
    public void Remove(TableRow a) {
        ListNode b;
        if (a == null) {
            return;
        }
        if (count == 0) {
            return;
        }
        if (count == 1 && (object)head.Value == (object)a) {
            RemoveFirst();
            return;
        }
        for (b = head; b != null; b = b.Next) {
            if ((object)b.Value == (object)a) {
                if (b.Previous != null) {
                    b.Previous.Next = b.Next;
                }
                if ((object)tail == (object)b) {
                    tail = b.Previous;
                }
                if (b.Next != null) {
                    b.Next.Previous = b.Previous;
                }
                if ((object)head == (object)b) {
                    head = b.Next;
                }
                // This path returns without bumping modificationCount.
                count--;
                return;
            }
        }
    }
    public int Append(TableRow a) {
        ListNode b = new ListNode();
        b.Value = a;
        if (head == null) {
            head = tail = b;
            count = 1;
        } else {
            tail.Next = b;
            b.Previous = tail;
            tail = b;
            count++;
        }
        modificationCount++;
        return count;
    }
    public int Prepend(TableRow a) {
        ListNode b = new ListNode();
        b.Value = a;
        if (head == null) {
            head = tail = b;
            count = 1;
        } else {
            head.Previous = b;
            b.Next = head;
            head = b;
            count++;
        }
        modificationCount++;
        return count;
    }
    public System.Collections.IList ToList() {
        System.Collections.ArrayList a = new System.Collections.ArrayList(GetCount());
        for (ListNode b = head; b != null; b = b.Next) {
            a.Add(b.Value);
        }
        return a;
    }
    public VisitableList ToObjectList() {
        VisitableList a = new VisitableList(GetCount());
        for (ListNode b = head; b != null; b = b.Next) {
            a.Add(b.Value);
        }
        return a;
    }
    public void accept(IVisitor visitor) {
        for (ListNode a = head; a != null; a = a.Next) {
            if (a.Value != null) {
                a.Value.accept(visitor);
            }
        }
    }
    /// <summary>
    /// Returns up to b rows just before a, in list order. For example, with rows r0..r4, a=r3 and
    /// b=2 the result is [r1,r2]. If a is not in the list the result is empty.
    /// </summary>
    public TableRow[] GetPrecedingRows(TableRow a, int b) {
        ListNode c = head;
        ListNode d = null;
        int e = 0;
        while (c != null) {
            if (c.Value != null && object.ReferenceEquals(c.Value, a)) {
                d = c;
                break;
            }
            c = c.Next;
            e++;
        }
        if (d == null) {
            return new TableRow[0];
        }
        int f = System.Math.Min(e, b);
        TableRow[] h = new TableRow[f];
        for (int n = 0; n < f; n++) {
            if (c == null) {
                break;
            }
            c = c.Previous;
            if (c == null) {
                break;
            }
            // The array is filled from the back, so the nearest row goes last.
            h[f - 1 - n] = c.Value;
        }
        return h;
    }
    public RowList() {
    }
}
