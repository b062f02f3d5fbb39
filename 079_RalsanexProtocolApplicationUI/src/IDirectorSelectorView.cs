using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Interface for the Director Selector View.  This is the view used to select which 
    /// 3141 Director is shown at a time in the 3141 test application.
    /// </summary>
    public interface IDirectorSelectorView : IApplicationViewContent
    {
        /// <summary>
        /// The number of directors supported by this view.
        /// </summary>
        int DirectorCount { get; set; }

        /// <summary>
        /// Sets a label below the specified director icon.
        /// </summary>
        /// <param name="index">The index of the director icon.</param>
        /// <param name="text">The label to display below the icon.</param>
        void SetDirectorButtonText(int index, string text);

        /// <summary>
        /// Enable the given 'Director' control.
        /// </summary>
        /// <param name="index">the 0 based index of the director control</param>
        void EnableDirectorButton( int index );

        /// <summary>
        /// Disable the given 'Director' control.
        /// </summary>
        /// <param name="index">the 0 based index of the director control</param>
        void DisableDirectorButton( int index );

        /// <summary>
        /// The currently selected director.
        /// </summary>
        int CurrentSelection { get; }

        /// <summary>
        /// Whether this view is visible.
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Whether this view is enabled.
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// This event is fired when the user selects a different 3141 director to display.
        /// </summary>
        event DirectorSelectionChangedDelegate SelectionChanged;
    }
}
