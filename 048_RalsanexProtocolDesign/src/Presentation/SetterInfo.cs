/*
 * Wraps a single SetMemberCallback, set once at construction and exposed read-only through
 * InterfaceMemberDel.
 */
namespace Ralsanex.Protocol.Design.Presentation
{
    public class SetterInfo
    {
        private SetMemberCallback m_interfaceMemberDel = null;

        public SetterInfo(SetMemberCallback interfaceMemberDel)
        {
            m_interfaceMemberDel = interfaceMemberDel;
        }

        public SetMemberCallback InterfaceMemberDel
        {
            get { return m_interfaceMemberDel; }
        }
    }
}
