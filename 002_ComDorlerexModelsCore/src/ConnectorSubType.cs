/*
 * Connector sub-types with fixed values 0 to 10. Unspecified (zero) is the value its converter
 * falls back to for unrecognised text.
 */
namespace Com.Dorlerex.Models.Core
{
    public enum ConnectorSubType
    {
        Unspecified = 0,
        MPO = 1,
        MTRJ = 2,
        Qodc = 3,
        E2000 = 4,
        ST = 5,
        SC = 6,
        LC = 7,
        FC = 8,
        FJ = 9,
        OptiTip = 10
    }
}
