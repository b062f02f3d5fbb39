/*
 * Identifies an organization as a node in a chain of parents, with its dotted path built once in
 * the constructor and kept. The constructor walks up to the root and joins the ids root-first with
 * ".", ending with its own id. ToString, hashing, equality and ordering all use that stored path,
 * so two instances with the same path are equal even when their parent objects differ. The
 * operators hand off to Equals and CompareTo.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Ralsanex.Protocol.Client.Framework.Types
{
    public sealed class OrganizationID : IComparable<OrganizationID>
    {
        private const string ContextualIDSeparator = ".";
        
        private readonly string m_id;
        private readonly string m_contextualId;
        private readonly OrganizationID m_parent;

        /// <summary>
        /// A null parent makes this a root; for example, ids "a" then "b" as ancestors and id "c"
        /// give the path "a.b.c".
        /// </summary>
        public OrganizationID(OrganizationID parent, string id)
        {
            m_parent = parent;
            m_id = id;
            m_contextualId = BuildContextualId();
        }

        public OrganizationID Parent
        {
            get { return m_parent; }
        }

        public string Id
        {
            get { return m_id; }
        }

        public override string ToString()
        {
            return m_contextualId;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
        
        public override bool Equals(object obj)
        {         
            if (Object.ReferenceEquals(obj, null))
            {
                return false;
            }

            // Equal paths always give equal hashes, so this early exit never rejects an equal
            // pair.
            if (obj.GetHashCode() != GetHashCode())
            {
                return false;
            }

            // Object's Equals is reference equality, a shortcut for the same instance.
            if (base.Equals(obj))
            {
                return true;
            }

            var id = obj as OrganizationID;
            if (id == null)
            {
                return false;
            }
            
            return id.m_contextualId == m_contextualId;
        }

        public static bool operator ==(OrganizationID lhs, OrganizationID rhs)
        {
            const bool s_result = false;
            // Object.Equals is used instead of == so the check does not call this operator again.
            bool l = Object.Equals(lhs, null);
            bool r = Object.Equals(rhs, null);

            if (!l && !r)
                return lhs.Equals(rhs);
            else if (l && r)
                return true;
            

            // Only the case of exactly one null operand reaches here.
            return s_result;
        }

        public static bool operator !=(OrganizationID lhs, OrganizationID rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// A null left operand throws NullReferenceException, as does a null right one inside
        /// CompareTo.
        /// </summary>
        public static bool operator <(OrganizationID lhs, OrganizationID rhs)
        {
            return lhs.CompareTo(rhs) < 0;
        }

        public static bool operator >(OrganizationID lhs, OrganizationID rhs)
        {
            return lhs.CompareTo(rhs) > 0;
        }

        string BuildContextualId()
        {
            Stack<string> ids = new Stack<string>();
            OrganizationID parent = Parent;
            // Ids are pushed while walking up and popped afterwards, so the root's id comes first.
            while (parent != null)
            {
                ids.Push(parent.Id);
                parent = parent.Parent;
            }
            StringBuilder builder = new StringBuilder();
            while (ids.Count > 0)
            {
                builder.Append(ids.Pop());
                builder.Append(ContextualIDSeparator);
            }
            builder.Append(Id);

            return builder.ToString();
        }

        public int CompareTo(OrganizationID other)
        {
            // Ordinal comparison orders by the exact characters of the paths regardless of
            // culture, so "a.b" sorts before "a.c".
            return String.Compare(ToString(), other.ToString(), StringComparison.Ordinal);
        }
    }
}
