/*
 * Two family values, OtdrFamily_D as 0 and OtdrFamily_E as 1, set through OtdrFamily.
 */
namespace Ralsanex.Otdr.Module7000D.Interop
{
    public enum EOtdrFamily
    {
        OtdrFamily_D,
        OtdrFamily_E
    }
}
