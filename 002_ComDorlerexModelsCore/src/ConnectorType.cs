/*
 * Connectors classed by fiber count. NotDefined (zero) is the fallback for input that is not
 * recognised.
 */
namespace Com.Dorlerex.Models.Core
{
    public enum ConnectorType
    {
        NotDefined = 0,
        Simplex = 1,
        Duplex = 2,
        Multifiber = 3
    }
}
