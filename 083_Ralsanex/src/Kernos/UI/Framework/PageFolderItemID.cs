/*
 * Wraps a string identifier so that instances compare and hash by their text. Two instances
 * holding the same string are equal. The == operator also treats two null references as equal.
 */
using System;
namespace Ralsanex.Kernos.UI.Framework
{
    public class PageFolderItemID
    {
        private readonly String m_ID;
        public PageFolderItemID()
        {
            // The parameterless form holds an empty string rather than null, so ToString,
            // GetHashCode and Equals work on it.
            m_ID = "";
        }
        public PageFolderItemID(String ID)
        {
            m_ID = ID;
        }
        public override string ToString()
        {
            return m_ID;
        }
        public override int GetHashCode()
        {
            return m_ID.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (obj is PageFolderItemID)
                return this.m_ID == ((PageFolderItemID)obj).m_ID;
            else
                return this.m_ID.Equals(obj);
        }
        public static bool operator ==(PageFolderItemID lhs, PageFolderItemID rhs)
        {
            bool ret_val = false;
            // Object.Equals is used to test for null so that the overloaded == is not called
            // again, which would recurse.
            bool obj1_null = Object.Equals(lhs, null);
            bool obj2_null = Object.Equals(rhs, null);
            if (!obj1_null && !obj2_null)
                ret_val = lhs.Equals(rhs);
            else if (obj1_null)
            {
                // Both null gives true; exactly one null leaves ret_val false.
                if (obj2_null)
                    ret_val = true;
            }
            return ret_val;
        }
        public static bool operator !=(PageFolderItemID lhs, PageFolderItemID rhs)
        {
            return !(lhs == rhs);
        }
    }
}
