/*
 * Six box type values, IqBox as 0 through Axs200Box as 5, carried by the calibration BoxType
 * property.
 */
namespace Ralsanex.Otdr.Module7000D.Interop
{
    public enum EBoxType
    {
        IqBox,
        IqsBox,
        FtbBox,
        GoBox,
        AxsBox,
        Axs200Box
    }
}
