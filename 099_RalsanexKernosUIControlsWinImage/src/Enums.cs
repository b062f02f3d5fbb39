/*
 * Resource kinds for LoadFromResource; both enums map bitmap to 0 and icon to 1.
 */
namespace Ralsanex.Kernos.UI.Controls.Win.Imager.Interop
{
    public enum EResType
    {
        rtBitmap = 0,
        rtIcon = 1,
    }

    public enum __MIDL___MIDL_itf_Imager_0000_0001
    {
        rtBitmap = 0,
        rtIcon = 1,
    }
}
