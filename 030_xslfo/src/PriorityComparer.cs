/*
 * Orders IPrioritized objects by ascending priority. When priorities tie and both objects are
 * ISubPrioritized, it orders by sub-priority and then sub-sub-priority. The same object, or any
 * object that is not IPrioritized, compares as 0.
 */
using System;
using System.Collections;

internal class PriorityComparer : IComparer {
public int Compare( Object o1, Object o2 ) {
if  ( object.ReferenceEquals(o1,o2) ) {
	return 0;
}
int number1 = 0;
IPrioritized default1 = o1 as IPrioritized;
IPrioritized default2 = o2 as IPrioritized;
if ((default1 == null) || (default2 == null)) {
	return number1;
}
int number2 = default1.getPriority();
int number3 = default2.getPriority();
return (((number2 == number3) && (o1 is ISubPrioritized )) && (o2 is ISubPrioritized)) ? (((((ISubPrioritized)o1).getSubPriority() == ((ISubPrioritized)o2).getSubPriority()) ? (((ISubPrioritized)o1).getSubSubPriority() - ((ISubPrioritized)o2).getSubSubPriority()) : (((ISubPrioritized)o1).getSubPriority() - ((ISubPrioritized)o2).getSubPriority())))
                                                            : (number2 - number3);
}
}
