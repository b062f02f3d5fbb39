/*
 * Exposes static bitmaps and texts for the UI by forwarding to other resource classes, so callers
 * need only this one class. The arrow images come in a 100% set from PDResources and in 125% and
 * 150% sets from PDResources125 and PDResources150, each with an enabled and a disabled state.
 * Choosing the set for a given scale is left to the caller. The texts forward to the model's class
 * of the same name.
 */
namespace Ralsanex.Oltsx.UI.WinForms
{
    using System.Drawing;
    using WinForms;
    using Ralsanex.Oltsx.UI.WinForms.Properties;

    public sealed class SharedResources
    {
        #region 100% Upstream and Downstream

        /// <summary>
        /// Resources' Upstream bitmap.
        /// </summary>
        public static Bitmap Upstream
        {
            // Each getter returns whatever the resource class returns on every call; nothing is
            // cached in this class.
            get
            {
                return PDResources.Upstream;
            }
        }

        /// <summary>
        /// Resources' UpstreamDisabled bitmap.
        /// </summary>
        public static Bitmap UpstreamDisabled
        {
            get
            {
                return PDResources.UpstreamDisabled;
            }
        }

        /// <summary>
        /// Resources' Downstream bitmap.
        /// </summary>
        public static Bitmap Downstream
        {
            get
            {
                return PDResources.Downstream;
            }
        }

        /// <summary>
        /// Resources' DownstreamDisabled bitmap.
        /// </summary>
        public static Bitmap DownstreamDisabled
        {
            get
            {
                return PDResources.DownstreamDisabled;
            }
        }

        #endregion

        #region 125% Upstream and Downstream

        /// <summary>
        /// Resources' Upstream bitmap.
        /// </summary>
        public static Bitmap Upstream125
        {
            // The 125 suffix selects PDResources125, whose property names match the unsuffixed
            // ones.
            get
            {
                return PDResources125.Upstream;
            }
        }

        /// <summary>
        /// Resources' UpstreamDisabled bitmap.
        /// </summary>
        public static Bitmap UpstreamDisabled125
        {
            get
            {
                return PDResources125.UpstreamDisabled;
            }
        }

        /// <summary>
        /// Resources' Downstream bitmap.
        /// </summary>
        public static Bitmap Downstream125
        {
            get
            {
                return PDResources125.Downstream;
            }
        }

        /// <summary>
        /// Resources' DownstreamDisabled bitmap.
        /// </summary>
        public static Bitmap DownstreamDisabled125
        {
            get
            {
                return PDResources125.DownstreamDisabled;
            }
        }

        #endregion

        #region 150% Upstream and Downstream

        /// <summary>
        /// Resources' Upstream bitmap.
        /// </summary>
        public static Bitmap Upstream150
        {
            // The 150% set follows the same pattern, reading from PDResources150.
            get
            {
                return PDResources150.Upstream;
            }
        }

        /// <summary>
        /// Resources' UpstreamDisabled bitmap.
        /// </summary>
        public static Bitmap UpstreamDisabled150
        {
            get
            {
                return PDResources150.UpstreamDisabled;
            }
        }

        /// <summary>
        /// Resources' Downstream bitmap.
        /// </summary>
        public static Bitmap Downstream150
        {
            get
            {
                return PDResources150.Downstream;
            }
        }

        /// <summary>
        /// Resources' DownstreamDisabled bitmap.
        /// </summary>
        public static Bitmap DownstreamDisabled150
        {
            get
            {
                return PDResources150.DownstreamDisabled;
            }
        }

        #endregion

        #region Texts of the OLTS model (Ralsanex.Oltsx.SharedResources)

        /// <summary>
        /// Main and Remote are the same model strings that UnitRoleIndicator reads directly for its
        /// Text.
        /// </summary>
        public static string Main
        {
            // The full namespace is needed because, inside this namespace, the bare name
            // SharedResources resolves to this class, so an unqualified call would refer back to
            // itself.
            get { return Ralsanex.Oltsx.SharedResources.Main; }
        }

        public static string Remote
        {
            get { return Ralsanex.Oltsx.SharedResources.Remote; }
        }

        /// <summary>
        /// The list bullet text is forwarded the same way, so UI code can read it here without
        /// naming the model's class.
        /// </summary>
        public static string ListBullet
        {
            get { return Ralsanex.Oltsx.SharedResources.ListBullet; }
        }

        #endregion
    }
}
