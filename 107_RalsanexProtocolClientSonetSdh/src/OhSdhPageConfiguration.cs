/*
 * Numbers each TX-only, RX-only and combined page layout of the standard and Stm0e variants, from
 * 0 to 7.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    public enum OhSdhPageConfiguration
    {
        StandardTxOnly = 0,
        StandardRxOnly = 1,
        Stm0eTxOnly = 2,
        Stm0eRxOnly = 3,
        StandardTxStm0eRx = 4,
        Stm0eTxStandardTx = 5,
        StandardTxRx = 6,
        Stmo0eTxRx = 7
    }
}
