using System.Diagnostics;

namespace Ralsanex.Optical.PX1OpmConverter.PX1.Helpers
{
    public static class ActivityHelper
    {
        /// <summary>
        /// Add an Activity Tag, see https://learn.microsoft.com/en-us/dotnet/core/diagnostics/distributed-tracing-instrumentation-walkthroughs#improving-replay-ability-and-debugging-through-tags-and-events
        /// </summary>
        /// <param name="activity">The Activity</param>
        /// <param name="key">Key</param>
        /// <param name="value">Value</param>
        public static void AddTag(Activity activity, string key, object value)
        {
            // A null activity means no listener is sampling, so tagging is skipped; null values
            // are never added.
            if (activity == null || string.IsNullOrEmpty(key) || value == null)
            {
                return;
            }
            // AddTag keeps earlier tags with the same key, so calling it twice gives duplicates.
            activity.AddTag(key, value);
        }


        /// <summary>
        /// Set an Activity Tag 
        /// </summary>
        /// <param name="activity">The Activity</param>
        /// <param name="key">Key</param>
        /// <param name="value">Value</param>
        public static void SetTag(Activity activity, string key, object value)
        {
            if (activity == null || string.IsNullOrEmpty(key) || value == null)
            {
                return;
            }
            // SetTag replaces an existing tag with the same key instead of adding another.
            activity.SetTag(key, value);
        }


        /// <summary>
        /// Add an Activity Event, see https://learn.microsoft.com/en-us/dotnet/core/diagnostics/distributed-tracing-instrumentation-walkthroughs#improving-replay-ability-and-debugging-through-tags-and-events
        /// </summary>
        /// <param name="activity">The Activity</param>
        /// <param name="activityEvent">The Activity Event (name+date)</param>
        public static void AddEvent(Activity activity, ActivityEvent activityEvent)
        {
            // StartActivity returns null when nothing listens, so events are dropped quietly.
            if (activity == null)
            {
                return;
            }
            activity.AddEvent(activityEvent);
        }
    }
}
