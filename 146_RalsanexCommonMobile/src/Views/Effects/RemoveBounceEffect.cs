using Xamarin.Forms;

namespace Ralsanex.Common.Mobile.Views.Effects
{
    /// <summary>
    /// Asks the platform to stop the overscroll bounce of a list; a platform without that effect
    /// ignores it.
    /// </summary>
    public class RemoveBounceEffect : RoutingEffect
    {
        public RemoveBounceEffect() : base("Ralsanex.RemoveBounceEffect")
        {
        }
    }
}
