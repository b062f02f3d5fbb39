/*
 * Identifies a database object by a parent OrganizationID and an object name, and exposes it
 * through the IDbObjectID interface. The combined name is the parent's string form, a dot, and the
 * object name. Equality and hashing both work from that combined string. The == and != operators
 * first deal with references and nulls, then hand off to Equals.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public class ClientDbObjectID : IDbObjectID, IEquatable<IDbObjectID>
    {
        private readonly string m_objectName;

        private OrganizationID m_parentID;

        public ClientDbObjectID(OrganizationID parentId, string objectName)
        {
            m_objectName = objectName;
            m_parentID = parentId;
        }

        string IDbObjectID.FullSystemName
        {
            get
            {
                // FullSystemName and TestRelativeName build the same string. For example, a parent
                // that renders as "A" with object name "B" gives "A.B".
                return m_parentID + "." + m_objectName;
            }
        }

        string IDbObjectID.TestRelativeName
        {
            get
            {
                return m_parentID + "." + m_objectName;
            }
        }

        string IDbObjectID.ObjectName
        {
            get
            {
                return m_objectName;
            }
        }

        string IDbObjectID.InTestContext
        {
            get
            {
                return m_parentID.ToString();
            }
        }

        string IDbObjectID.GlobalContext
        {
            get
            {
                // Reads one level above InTestContext: the parent's own Parent, rendered as a
                // string.
                return m_parentID.Parent.ToString();
            }
        }

        public bool Equals(IDbObjectID other)
        {
            var id = other as ClientDbObjectID;
            // Only another ClientDbObjectID can compare equal, even if some other IDbObjectID
            // reports the same FullSystemName.
            if (id == null)
            {
                return false;
            }

            return ((IDbObjectID)this).FullSystemName == other.FullSystemName;
        }

        public override bool Equals(object obj)
        {
            var id = obj as ClientDbObjectID;
            return id != null && this.Equals((IDbObjectID)id);
        }

        public override int GetHashCode()
        {
            // Hashes the same string that Equals compares, so ids that are equal always share a
            // hash code.
            return ((IDbObjectID)this).FullSystemName.GetHashCode();
        }

        public static bool operator ==(ClientDbObjectID id1, ClientDbObjectID id2)
        {
            // Checking references first lets two nulls compare equal, and avoids calling Equals on
            // a null left operand.
            if (Object.ReferenceEquals(id1, id2))
            {
                return true;
            }

            if (Object.ReferenceEquals(id1, null) || Object.ReferenceEquals(id2, null))
            {
                return false;
            }

            return id1.Equals(id2);
        }

        public static bool operator !=(ClientDbObjectID id1, ClientDbObjectID id2)
        {
            return !(id1 == id2);
        }
    }
}
