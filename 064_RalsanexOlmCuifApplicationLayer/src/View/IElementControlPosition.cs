/*
 * Declares get-only integer column widths that a view supplies so element data can be laid out at
 * fixed character positions. They form a Normal set and a Group set, plus one GridWidth, and a
 * caller can read them but never set them through this interface.
 */
namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    /// <summary>
    /// Widths of elements used because of mono-sapce fonts.
    /// </summary>
    public interface IElementControlPosition
    {
        int NormalPositionWidth
        {
            get;
        }

        int NormalTypeWidth
        {
            get;
        }

        int NormalWavelengthWidth
        {
            get;
        }

        int NormalLossWidth
        {
            get;
        }

        /// <summary>
        /// This width and the Greater3 variant below are two alternatives for one reflectance
        /// column; the interface exposes both and leaves the choice to the caller.
        /// </summary>
        int NormalReflectanceWidthLess3
        {
            get;
        }

        int NormalReflectanceWidthGreater3
        {
            get;
        }
        int GroupWavelengthWidth
        {
            get;
        }

        int GroupTypeWidth
        {
            get;
        }

        int GroupReflectanceWidth
        {
            get;
        }

        int GroupPositionWidth
        {
            get;
        }

        int GroupLossWidth
        {
            get;
        }

        int GroupGroupReflectanceWidthLess3
        {
            get;
        }

        int GroupGroupLossWidth
        {
            get;
        }

        int GridWidth
        {
            get;
        }

        int GroupGroupReflectanceWidthGreater3
        {
            get;
        }




    }
}
