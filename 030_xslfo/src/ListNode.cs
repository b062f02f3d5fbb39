/// <summary>
/// Doubly linked node holding one TableRow, as used by RowList.
/// </summary>
internal class ListNode {
    public TableRow Value;
    public ListNode Next;
    public ListNode Previous;
    public ListNode() {
    }
}
