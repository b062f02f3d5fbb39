// Stand-in for Plugin.CurrentActivity (not served): holds the Android activity in the foreground,
// which the Android head sets; none is set on this machine.
namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Android.App.Activity Activity { get; set; }
    }

    public class CrossCurrentActivity : ICurrentActivity
    {
        public static ICurrentActivity Current { get; } = new CrossCurrentActivity();

        public Android.App.Activity Activity { get; set; }
    }
}
