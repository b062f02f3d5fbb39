/*
 * A Castle typed-factory selector that resolves each factory call to one of two named components.
 */
using System.Reflection;
using Castle.Facilities.TypedFactory;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    ///     Selector used to differentiate client from instrument application service.
    /// </summary>
    internal class ModelOperationManagerComponentSelector : DefaultTypedFactoryComponentSelector
    {
        public ModelOperationManagerComponentSelector(
            string clientModelOperationManagerID,
            string instrumentModelOperationManagerID)
        {
            m_clientModelOperationManagerID = clientModelOperationManagerID;
            m_instrumentModelOperationManagerID = instrumentModelOperationManagerID;
        }

        protected override string GetComponentName(MethodInfo method, object[] arguments)
        {
            // The match is on the invoked factory method's name and is case-sensitive. A method
            // such as CreateClientManager yields the client ID; any name without "Client" yields
            // the instrument ID. The arguments are ignored.
            return method.Name.Contains("Client") ? m_clientModelOperationManagerID : m_instrumentModelOperationManagerID;
        }

        private readonly string m_clientModelOperationManagerID;
        private readonly string m_instrumentModelOperationManagerID;
    }
}
