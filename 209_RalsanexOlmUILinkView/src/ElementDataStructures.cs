/*
 * Defines a key for an element by position and width, a comparer so keys work in hashed
 * collections, and helpers for sizing elements on screen. Two keys are equal when their widths
 * match and their end points (position plus width) match, which with equal widths means the
 * positions match too.
 */
using Ralsanex.FastReporter.LinkViewData;
using System;
using System.Collections.Generic;

namespace Ralsanex.Olm.UI.LinkView
{
    class ElementKeyComparer : IEqualityComparer<ElementKey>
    {
        #region IEqualityComparer<ElementKey> Members

        public bool Equals(ElementKey x, ElementKey y)
        {
            // A null x throws here, and a null y throws inside ElementKey.Equals because its other
            // argument is read without a check.
            return x.Equals(y);
        }

        public int GetHashCode(ElementKey obj)
        {
            // Hashing on position alone stays consistent with Equals, since equal keys always
            // share a position; keys at one position with different widths land in the same
            // bucket.
            return obj.ElementKeyPosition.GetHashCode();
        }

        #endregion
    }


    class ElementKey : IEquatable<ElementKey>
    {
        public int ElementKeyPosition { get; }
        public int ElementKeyWidth { get; }

        public ElementKey(int elementKeyPosition, int elementKeyWidth)
        {
            this.ElementKeyPosition = elementKeyPosition;
            this.ElementKeyWidth = elementKeyWidth;
        }
        #region IEquatable<ElementKey> Members

        public bool Equals(ElementKey other)
        {
            bool isEqual = false;
            // Example: (10,5) equals (10,5); (8,7) also ends at 15 like (10,5), but its width
            // differs, so they are not equal.
            if (ElementKeyWidth == other.ElementKeyWidth)
                if (other.ElementKeyPosition + other.ElementKeyWidth == ElementKeyPosition + ElementKeyWidth)
                    isEqual = true;
            
            return isEqual;
        }

        #endregion
    }

    static class ElementPositionCalculator
    {
        /// <summary>
        /// Calculate the width (like one meter's width) of control
        /// </summary>
        /// <param name="width"></param>
        /// <param name="linkLength">Link length</param>
        /// <returns></returns>
        public static int Delta(int width, double linkLength)
        {
            // A length below 1 or a width below 1 returns 1, which also avoids dividing by zero.
            if (linkLength < 1 || width < 1)
                return 1;

            // The length is truncated before integer division, so width 500 and length 120.7 give
            // 500 / 120 = 4.
            int delta = width / (int)linkLength;

            return delta;
        }


        public static VisibleRange VisibleElements(Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementLinkedList elements, int width, double linkLength)
        {
            VisibleRange visibleRange = new VisibleRange();
            if (elements.IsEmpty)
            {
                return visibleRange;
            }

            return visibleRange;
        }


        public static VisibleRange VisibleElements(Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementLinkedList elements, int width, double linkLength,
            VisibleRange visibleRange)
        {
            if (elements.IsEmpty)
            {
                return visibleRange;
            }

            return visibleRange;
        }
    }
}
