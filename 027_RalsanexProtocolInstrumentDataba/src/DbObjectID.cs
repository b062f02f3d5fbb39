/*
 * Identifies a database object by a global context, an in-test context and an object name, and
 * compares identities by the dotted full name built from them. Equality, the == and != operators
 * and GetHashCode all go through FullSystemName, so IDs with equal full names are equal and hash
 * alike.
 */
using System;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    [Serializable]
    public sealed class DbObjectID : IDbObjectID, IEquatable<IDbObjectID>
    {
        /// <summary>
        /// This shared instance has parts equal to the field defaults, so a DbObjectID built with
        /// the default constructor and left unchanged compares equal to InvalidObjectId.
        /// </summary>
        private static readonly DbObjectID m_invalidDbObjectId = new DbObjectID("InvalidGlobalContext", "InvalidInTestContext", "InvalidObjectName");

        private string m_objectName = "InvalidObjectName";
        private string m_inTestContext = "InvalidInTestContext";
        private string m_globalContext = "InvalidGlobalContext";
        public DbObjectID()
        {
        }

        public DbObjectID(string globalContext, string inTestContext, string objectName)
        {
            m_objectName = objectName;
            m_inTestContext = inTestContext;
            GlobalContext = globalContext;
        }

        public static IDbObjectID InvalidObjectId
        {
            get
            {
                return m_invalidDbObjectId;
            }
        }

        string IDbObjectID.FullSystemName
        {
            get
            {                
                // Adds the global context and a dot in front only when it is non-empty. Contexts
                // "G" and "T" with name "N" give "G.T.N", and an empty global context gives "T.N".
                return !string.IsNullOrEmpty(m_globalContext) ? (m_globalContext + "." + ((IDbObjectID)this).TestRelativeName) : ((IDbObjectID)this).TestRelativeName;
            }
        }

        string IDbObjectID.TestRelativeName
        {
            get
            {
                // Skips an empty in-test context: "T" with "N" gives "T.N", while an empty or null
                // context gives just "N".
                return !string.IsNullOrEmpty(m_inTestContext) ? (m_inTestContext + "." + m_objectName) : m_objectName;
            }                
        }

        #region Name

        public string ObjectName
        {
            get { return m_objectName; }
            set { m_objectName = value; }
        }

        public string InTestContext
        {
            get { return m_inTestContext; }
            set { m_inTestContext = value; }
        }

        public string GlobalContext
        {
            get { return m_globalContext; }
            set { m_globalContext = value; }
        }
        #endregion

        #region Fully qualified ID


        public bool Equals(IDbObjectID other)
        {
            DbObjectID otherID = other as DbObjectID;

            if (otherID == null)
                return false;

            // Only DbObjectID instances can be equal, and the parts are not compared one by one.
            // Global "A.B" with in-test "C", and global "A" with in-test "B.C", are equal when the
            // names match.
            return (((IDbObjectID)this).FullSystemName == other.FullSystemName);
        }

        public override bool Equals(object obj)
        {
            DbObjectID objectID = obj as DbObjectID;

            return objectID == null ? false : Equals(objectID);
        }
        #endregion

        #region Overriden base-class methods and operators

        public override int GetHashCode()
        {
            return ((IDbObjectID)this).FullSystemName.GetHashCode();
        }



        public static bool operator ==(DbObjectID id1, DbObjectID id2)
        {
            // Two nulls or the same instance are equal, and exactly one null is unequal; otherwise
            // Equals decides.
            if (ReferenceEquals(id1, id2))
                return true;

            if (ReferenceEquals(id1, null) || ReferenceEquals(id2, null))
                return false;

            return id1.Equals(id2);
        }

        public static bool operator !=(DbObjectID id1, DbObjectID id2)
        {
            return !(id1 == id2);
        }
        #endregion
    }
}
