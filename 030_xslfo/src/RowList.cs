/// <summary>
/// Doubly linked list of TableRow values whose head, tail and count are updated together by each
/// insertion and removal. Rows are found by walking from the head, so GetRow and RemoveAt take time
/// in proportion to the index. Clone deep-copies each row through its own Clone and appends it to a
/// new list in the same order. GetFirstRow and GetLastRow return null on an empty list, while
/// RemoveFirst and RemoveLast throw.
/// </summary>
internal class RowList : System.ICloneable, IVisitable {
    private int count;
    private int modificationCount;
    private ListNode head;
    private ListNode tail;
    public object Clone() {
        RowList copy = new RowList();
        if (count > 0) {
            for (ListNode node = head; node != null; node = node.Next) {
                TableRow row = (TableRow)node.Value.Clone();
                copy.Append(row);
            }
        }
        return copy;
    }
    public TableRow GetRow(int index) {
        ListNode node;
        int i;
        // Throws when index >= count. A negative index skips the loop and returns the head row.
        if (count <= index) {
            object[] parts = new object[4];
            parts[0] = "rowcollection index out of range, requested index ";
            parts[1] = index;
            parts[2] = " size is ";
            parts[3] = count;
            throw new torbera.exceptions.TORBERAException(string.Concat(parts));
        }
        node = head;
        // Follows index links from the head; index 0 returns the head's row without moving.
        for (i = 0; i < index; i++) {
            node = node.Next;
        }
        return node.Value;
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
        TableRow removed = null;
        // Head and tail are cleared together so neither keeps pointing at the removed node.
        if (count == 1) {
            removed = head.Value;
            head = tail = null;
            count = 0;
        } else {
            removed = head.Value;
            head = head.Next;
            // The new head's back link is cleared so the removed node is no longer reachable from
            // the list.
            head.Previous = null;
            count--;
        }
        modificationCount++;
        return removed;
    }
    public TableRow RemoveLast() {
        if (head == null) {
            throw new System.Exception("RemoveLast called on empty list");
        }
        TableRow removed = null;
        // With one node head and tail are the same node, so head.Value is the last row too.
        if (count == 1) {
            removed = head.Value;
            head = tail = null;
            count = 0;
        } else {
            removed = tail.Value;
            tail = tail.Previous;
            // The new tail's forward link is cleared so the removed node is no longer reachable
            // from it.
            tail.Next = null;
            count--;
        }
        modificationCount++;
        return removed;
    }
    /// <summary>
    /// Index 0 goes to RemoveFirst and the last index to RemoveLast; any other index walks from the
    /// head and unlinks the node in place. An index at or past the count hits the end of the list
    /// and removes nothing.
    /// </summary>
    public void RemoveAt(int index) {
        ListNode previous;
        bool found;
        int i;
        if (head == null) {
            return;
        }
        if (index == 0) {
            RemoveFirst();
        } else if (index + 1 == count) {
            RemoveLast();
        } else {
            ListNode node = head;
            if (node != null) {
                found = true;
                for (i = 0; i < index; i++) {
                    node = node.Next;
                    if (node == null) {
                        found = false;
                        break;
                    }
                }
                if (found && node != null) {
                    if (node.Next == null) {
                        previous = node.Previous;
                        previous.Next = null;
                        tail = previous;
                    } else {
                        previous = node.Previous;
                        previous.Next = node.Next;
                        node.Next.Previous = previous;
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
    public void Remove(TableRow row) {
        ListNode node;
        if (row == null) {
            return;
        }
        if (count == 0) {
            return;
        }
        if (count == 1 && (object)head.Value == (object)row) {
            RemoveFirst();
            return;
        }
        // Links are patched only where a neighbour exists, and head or tail move only when the
        // matched node is at that end.
        for (node = head; node != null; node = node.Next) {
            if ((object)node.Value == (object)row) {
                if (node.Previous != null) {
                    node.Previous.Next = node.Next;
                }
                if ((object)tail == (object)node) {
                    tail = node.Previous;
                }
                if (node.Next != null) {
                    node.Next.Previous = node.Previous;
                }
                if ((object)head == (object)node) {
                    head = node.Next;
                }
                count--;
                return;
            }
        }
    }
    /// <summary>
    /// Returns the new count, e.g. 3 after appending to a two-row list; a null row is linked like
    /// any other.
    /// </summary>
    public int Append(TableRow row) {
        ListNode node = new ListNode();
        node.Value = row;
        if (head == null) {
            head = tail = node;
            count = 1;
        } else {
            tail.Next = node;
            node.Previous = tail;
            tail = node;
            count++;
        }
        modificationCount++;
        return count;
    }
    /// <summary>
    /// Same as Append but links the node in front of head; returns the new count.
    /// </summary>
    public int Prepend(TableRow row) {
        ListNode node = new ListNode();
        node.Value = row;
        if (head == null) {
            head = tail = node;
            count = 1;
        } else {
            head.Previous = node;
            node.Next = head;
            head = node;
            count++;
        }
        modificationCount++;
        return count;
    }
    public System.Collections.IList ToList() {
        // Holds the row references themselves, in head-to-tail order, with capacity taken from the
        // count.
        System.Collections.ArrayList list = new System.Collections.ArrayList(GetCount());
        for (ListNode node = head; node != null; node = node.Next) {
            list.Add(node.Value);
        }
        return list;
    }
    public VisitableList ToObjectList() {
        VisitableList list = new VisitableList(GetCount());
        for (ListNode node = head; node != null; node = node.Next) {
            list.Add(node.Value);
        }
        return list;
    }
    public void accept(IVisitor visitor) {
        for (ListNode node = head; node != null; node = node.Next) {
            // Null rows are skipped, so the visitor only sees stored rows.
            if (node.Value != null) {
                node.Value.accept(visitor);
            }
        }
    }
    /// <summary>
    /// Returns up to maxCount rows just before row, in list order. For example, with rows r0..r4, row=r3 and
    /// maxCount=2 the result is [r1,r2]. If row is not in the list the result is empty.
    /// </summary>
    public TableRow[] GetPrecedingRows(TableRow row, int maxCount) {
        ListNode node = head;
        ListNode found = null;
        int index = 0;
        while (node != null) {
            if (node.Value != null && object.ReferenceEquals(node.Value, row)) {
                found = node;
                break;
            }
            node = node.Next;
            index++;
        }
        if (found == null) {
            return new TableRow[0];
        }
        // index is the found row's position, which equals the number of rows before it, so for r0
        // the result is an empty array.
        int resultCount = System.Math.Min(index, maxCount);
        TableRow[] preceding = new TableRow[resultCount];
        for (int i = 0; i < resultCount; i++) {
            if (node == null) {
                break;
            }
            node = node.Previous;
            if (node == null) {
                break;
            }
            // Filled from the back so the result keeps list order: walking back from r3, r2 goes
            // into slot 1 and r1 into slot 0.
            preceding[resultCount - 1 - i] = node.Value;
        }
        return preceding;
    }
    public RowList() {
    }
}
