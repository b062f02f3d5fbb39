/*
 * Seven resolution table choices with implicit values 0 to 6; ResolutionTableAutomatic is 0, so it
 * is also what an unset field of this type holds.
 */
namespace Ralsanex.Otdr.Module7000D.Interop
{
    public enum EResolutionTable
    {
        ResolutionTableAutomatic,
        ResolutionTableDefault128k,
        ResolutionTableDefault256k,
        ResolutionTablePowerLevel1D,
        ResolutionTablePowerLevel456E,
        ResolutionTablePowerLevel2DAXS,
        ResolutionTablePonMonitoring
    }
}
