/*
 * Orders ISubPrioritized objects by ascending sub-priority through subtraction, so 3 against 5
 * gives -2. The same object, or any other type, compares as 0.
 */
using System.Collections;

internal class SubPriorityComparer : IComparer
{
	public int Compare(object o1, object o2)
	{
		if (object.ReferenceEquals(o1, o2))
		{
			return 0;
		}
		int num = 0;
		ISubPrioritized first = o1 as ISubPrioritized;
		ISubPrioritized second = o2 as ISubPrioritized;
		if (first == null || second == null)
		{
			return num;
		}
		int subPriority = first.getSubPriority();
		int subPriority2 = second.getSubPriority();
		return subPriority - subPriority2;
	}
}
