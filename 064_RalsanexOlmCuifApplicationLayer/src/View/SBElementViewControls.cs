/*
 * Supplies the column widths used to lay out element views by reading each value from the
 * SBElementViewControls resource class. The class keeps no state, so every property read goes
 * straight to the resources. The widths come in a Normal set and a Group set, plus one grid width.
 * Reflectance widths have Less3 and Greater3 variants.
 */
namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
    using Ralsanex.Olm.Cuif.MvpBase;
    using Ralsanex.Kernos.Trial;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
    using ElementViewControlResources = Ralsanex.Olm.Cuif.ApplicationLayer.Resources.SBElementViewControls.SBElementViewControls;

    /// <summary>
    /// Callers that depend on IElementControlPosition get these resource values through this class.
    /// To change a width, edit the resource entry; nothing here needs to change.
    /// </summary>
    public class SBElementViewControls : IElementControlPosition
    {
        public int NormalPositionWidth
        {
            get
            {
                return ElementViewControlResources.NormalPositionWidth;
            }
        }

        public int NormalTypeWidth
        {
            get
            {
                return ElementViewControlResources.NormalTypeWidth;
            }
        }

        public int NormalWavelengthWidth
        {
            get
            {
                return ElementViewControlResources.NormalWavelengthWidth;
            }
        }

        public int NormalLossWidth
        {
            get
            {
                return ElementViewControlResources.NormalLossWidth;
            }
        }

        /// <summary>
        /// Both the Less3 and Greater3 reflectance widths are exposed side by side. No choice
        /// between them is made in this class, so whoever reads the interface picks the one it
        /// needs.
        /// </summary>
        public int NormalReflectanceWidthLess3
        {
            get
            {
                return ElementViewControlResources.NormalReflectanceWidthLess3;
            }
        }

        public int NormalReflectanceWidthGreater3
        {
            get
            {
                return ElementViewControlResources.NormalReflectanceWidthGreater3;
            }
        }

        /// <summary>
        /// The Group widths mirror the Normal ones. Their order here differs from the Normal set,
        /// so check the name, not the position, when matching a Group width to its Normal
        /// counterpart.
        /// </summary>
        public int GroupWavelengthWidth
        {
            get
            {
                return ElementViewControlResources.GroupWavelengthWidth;
            }
        }

        public int GroupTypeWidth
        {
            get
            {
                return ElementViewControlResources.GroupTypeWidth;
            }
        }

        public int GroupReflectanceWidth
        {
            get
            {
                return ElementViewControlResources.GroupReflectanceWidth;
            }
        }

        public int GroupPositionWidth
        {
            get
            {
                return ElementViewControlResources.GroupPositionWidth;
            }
        }

        public int GroupLossWidth
        {
            get
            {
                return ElementViewControlResources.GroupLossWidth;
            }
        }

        /// <summary>
        /// The GroupGroup values are separate resource entries from the Group ones, so changing
        /// GroupReflectanceWidth or GroupLossWidth does not affect them.
        /// </summary>
        public int GroupGroupReflectanceWidthLess3
        {
            get
            {
                return ElementViewControlResources.GroupGroupReflectanceWidthLess3;
            }
        }

        public int GroupGroupLossWidth
        {
            get
            {
                return ElementViewControlResources.GroupGroupLossWidth;
            }
        }

        /// <summary>
        /// GridWidth is a single value that is not split into Normal and Group.
        /// </summary>
        public int GridWidth
        {
            get
            {
                return ElementViewControlResources.GridWidth;
            }
        }

        public int GroupGroupReflectanceWidthGreater3
        {
            get
            {
                return ElementViewControlResources.GroupGroupReflectanceWidthGreater3;
            }
        }
    }
}
