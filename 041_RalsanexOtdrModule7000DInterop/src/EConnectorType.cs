/*
 * Two connector kinds numbered from 1, so the default value 0 names no member.
 */
namespace Ralsanex.Otdr.Module7000D.Interop
{
    public enum EConnectorType
    {
        ConnectorEI = 1,
        ConnectorEA = 2
    }
}
