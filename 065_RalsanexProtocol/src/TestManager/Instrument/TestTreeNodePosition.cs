/*
 * Stores an immutable test tree position as five level numbers, taken from an
 * ITestTreeNodePosition or from explicit integers. Equality compares all five levels against any
 * ComTestTreeNodePosition, and the == and != operators route to Equals. The static ToString
 * overloads turn a position into comma-separated numbers, in order or from the fifth level back to
 * the first, treating -1 as an unused level. Clone copies itself through the non-releasing
 * constructor.
 */
using System;
using System.Runtime.InteropServices;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TestManager.Instrument
{
    public class TestTreeNodePosition : ICloneable, ComTestTreeNodePosition
    {
        private readonly int firstLevelNumber;
        private readonly int thirdLevelNumber;
        private readonly int secondLevelNumber;
        private readonly int fourthLevelNumber;
        private readonly int fifthLevelNumber;

        /// <summary>
        /// Always releases the source after copying, so objectToCopy must be a COM object and must
        /// not be used afterwards.
        /// </summary>
        public TestTreeNodePosition(ITestTreeNodePosition objectToCopy)
            : this(objectToCopy, true)
        {
        }

        /// <summary>
        /// Pass false when objectToCopy is not a COM object, as Clone does with this.
        /// Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release throws ArgumentException for plain managed objects.
        /// </summary>
        public TestTreeNodePosition(ITestTreeNodePosition objectToCopy, bool releaseComObject)
        {
            // All five levels are copied first, because the loop below releases objectToCopy.
            firstLevelNumber = objectToCopy.FirstLevelNumber;
            thirdLevelNumber = objectToCopy.ThirdLevelNumber;
            secondLevelNumber = objectToCopy.SecondLevelNumber;
            fourthLevelNumber = objectToCopy.FourthLevelNumber;
            fifthLevelNumber = objectToCopy.FifthLevelNumber;

            if (releaseComObject == true)
            {
                do
                {
                    //releasing COM object
                } while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(objectToCopy) != 0);
            }
        }

        public TestTreeNodePosition(int firstLevelNumber, int secondLevelNumber, int thirdLevelNumber,
            int fourthLevelNumber, int fifthLevelNumber)
        {
            this.firstLevelNumber = firstLevelNumber;
            this.secondLevelNumber = secondLevelNumber;
            this.thirdLevelNumber = thirdLevelNumber;
            this.fourthLevelNumber = fourthLevelNumber;
            this.fifthLevelNumber = fifthLevelNumber;
        }

        public object Clone()
        {
            return new TestTreeNodePosition(this, false);
        }

        public int FirstLevelNumber { get { return firstLevelNumber; } }
        public int SecondLevelNumber { get { return secondLevelNumber; } }
        public int ThirdLevelNumber { get { return thirdLevelNumber; } }
        public int FourthLevelNumber { get { return fourthLevelNumber; } }
        public int FifthLevelNumber { get { return fifthLevelNumber; } }

        public override int GetHashCode()
        {
            // XOR of the five levels, so reordered levels collide: (1,2,0,0,0) and (2,1,0,0,0)
            // both give 3.
            return FirstLevelNumber ^ SecondLevelNumber ^ ThirdLevelNumber ^ FourthLevelNumber ^ FifthLevelNumber;
        }

        public override bool Equals(object obj)
        {
            // Both base types are interfaces, so base.Equals is reference equality from object and
            // the same instance returns true at once. Null, or any object that is not a
            // ComTestTreeNodePosition, returns false.
            ComTestTreeNodePosition otherNode = obj as ComTestTreeNodePosition;
            if (base.Equals(obj) == true)
            { return true; }
            else if (otherNode == null)
            { return false; }

            // Reads through the interface properties, so another ComTestTreeNodePosition
            // implementation with the same five levels counts as equal.
            bool result = (FirstLevelNumber == otherNode.FirstLevelNumber &&
                   SecondLevelNumber == otherNode.SecondLevelNumber &&
                   ThirdLevelNumber == otherNode.ThirdLevelNumber &&
                   FourthLevelNumber == otherNode.FourthLevelNumber &&
                   FifthLevelNumber == otherNode.FifthLevelNumber);

            if (result == true)
            { return true; }
            //else returns at the end of method
            return false;
        }

        public static bool operator ==(TestTreeNodePosition obj1, ComTestTreeNodePosition obj2)
        {
            // Calls Equals on obj1, so a null left operand throws NullReferenceException, while a
            // null right operand gives false.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(TestTreeNodePosition obj1, ComTestTreeNodePosition obj2)
        {
            return !obj1.Equals(obj2);
        }

        /// <summary>
        /// A level of -1 is skipped wherever it appears. For example, levels 1,2,-1,-1,-1 give
        /// "1,2", and with reversedOrder they give "2,1"; levels 1,-1,3,-1,-1 give "1,3".
        /// </summary>
        public static string ToString(ITestTreeNodePosition obj, bool reversedOrder)
        {
            int[] temp = new int[5];
            if (reversedOrder == true)
            {
                //Swaps the elements
                temp[0] = obj.FifthLevelNumber;
                temp[1] = obj.FourthLevelNumber;
                temp[2] = obj.ThirdLevelNumber;
                temp[3] = obj.SecondLevelNumber;
                temp[4] = obj.FirstLevelNumber;
            }
            else
            {
                temp[0] = obj.FirstLevelNumber;
                temp[1] = obj.SecondLevelNumber;
                temp[2] = obj.ThirdLevelNumber;
                temp[3] = obj.FourthLevelNumber;
                temp[4] = obj.FifthLevelNumber;
            }
            // Capacity 9 fits five single-digit levels and four commas; longer text just grows the
            // builder.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(9);
            bool notEmpty = false;
            for (int count = 0; count < 5; count++)
            {
                if (temp[count] != -1)
                {
                    if (notEmpty == true)
                    {
                        sb.Append(",");
                    }
                    sb.Append((temp[count]).ToString());
                    notEmpty = true;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Unlike the other overload, only the first levelCount entries of the ordered array are
        /// printed, and -1 is written as 0 instead of being skipped.
        /// </summary>
        public static string ToString(ITestTreeNodePosition obj, bool reversedOrder, int levelCount)
        {
            int[] temp = new int[5];
            if (reversedOrder == true)
            {
                //Swaps the elements
                temp[0] = obj.FifthLevelNumber;
                temp[1] = obj.FourthLevelNumber;
                temp[2] = obj.ThirdLevelNumber;
                temp[3] = obj.SecondLevelNumber;
                temp[4] = obj.FirstLevelNumber;
            }
            else
            {
                temp[0] = obj.FirstLevelNumber;
                temp[1] = obj.SecondLevelNumber;
                temp[2] = obj.ThirdLevelNumber;
                temp[3] = obj.FourthLevelNumber;
                temp[4] = obj.FifthLevelNumber;
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder(9);
            bool notEmpty = false;
            // Levels 1,2,-1,-1,-1 with levelCount 3 give "1,2,0", and reversed they give "0,0,0".
            // A levelCount above 5 throws IndexOutOfRangeException; 0 or less gives an empty
            // string.
            for (int count = 0; count < levelCount; count++)
            {
                if (temp[count] != -1)
                {
                    if (notEmpty == true)
                    {
                        sb.Append(",");
                    }
                    sb.Append((temp[count]).ToString());
                    notEmpty = true;
                }
                else
                {
                    // Both branches print something, so notEmpty only leaves out the comma before
                    // the first entry.
                    if (notEmpty == true)
                    {
                        sb.Append(",");
                    }
                    sb.Append("0");
                    notEmpty = true;
                }
            }
            return sb.ToString();
        }
    }
}
