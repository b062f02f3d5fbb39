namespace Ralsanex.FastReporter.OtdrPlug
{
    public class OtdrEnums
    {
        /// <summary>
        /// Declaration order fixes the underlying values, SubMarkerA = 0 through SubMarkerB = 3, so
        /// reordering changes any stored or compared numbers.
        /// </summary>
        public enum MarkerType
        {
            SubMarkerA,
            MarkerA,
            MarkerB,
            SubMarkerB
        }

        public enum ZoomType
        {
            Horizontal,
            Vertical,
            HorizontalAndVertical,
            None,
            // The zooms the OTDR plug-in's graph (152) applies beside the mouse zooms: on the A1 or A2 markers, on the four
            // markers, one the user chose, and one on the selected event.
            A1, A2, FourMarker, User, Event
        }

        /// <summary>
        /// Unknown is last, so adding members before it shifts its value.
        /// </summary>
        public enum EventTypeName
        {
            LaunchLevelReflective,
            LaunchLevelNonReflective,
            PositiveFault,
            NonReflectiveFault,
            PossibleEcho,
            Echo,
            ReflectiveFault,
            EndOfAnalysis,
            ContinuousFiber,
            Coupler,
            Splitter,
            Merged,
            MergedReflective,
            MergedNonReflective,
            Unknown
        }

        public enum TraceType
        {
            /// <summary>
            /// Main is pinned to 0, so default(TraceType) and unassigned fields read as Main.
            /// </summary>
            Main = 0,
            Reference
        }
    }
}
