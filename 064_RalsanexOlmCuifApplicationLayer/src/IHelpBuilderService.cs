namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    using Ralsanex.Kernos.UI.Framework;

    /// <summary>
    /// Holds the public interface for the help builder service.
    /// </summary>
    public interface IHelpBuilderService
    {
        /// <summary>
        /// Gets a boolean to indicate if help is activated.
        /// </summary>
        bool IsHelpActivated { get; }

        /// <summary>
        /// Registers a view id with a topic id in help builder.
        /// </summary>
        /// <param name="view">the requested view</param>
        /// <param name="topicId">the requested topic id</param>
        void RegisterViewForHelp(ViewID view, int topicId);

        /// <summary>
        /// Displays the help.
        /// </summary>
        /// <param name="view">the requested view id</param>
        void ShowHelp(ViewID view);

        /// <summary>
        /// Unregisters the help builder.
        /// </summary>
        /// <param name="view">the requested view id</param>
        void UnregisterViewForHelp(ViewID view);
    }
}
