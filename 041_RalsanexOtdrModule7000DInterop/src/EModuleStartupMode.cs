/*
 * Four startup modes numbered explicitly from 1, so 0 matches none of them.
 */
namespace Ralsanex.Otdr.Module7000D.Interop
{
    public enum EModuleStartupMode
    {
        NormalDsp = 1,
        MinimumDsp = 2,
        BootLoaderOnly = 3,
        PowerOnOnly = 4
    }
}
