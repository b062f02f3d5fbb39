namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    using Ralsanex.Kernos.UI.Framework;
    
    /// <summary>
    /// Interface to build the application.
    /// </summary>
    internal interface IApplicationBuilder
    {
        /// <summary>
        /// Gets or sets the measurement info view Builder
        /// </summary>
        IViewBuilder MeasurementInfoViewBuilder { get; set; }

        /// <summary>
        /// Gets or sets the element view Builder
        /// </summary>
        IViewBuilder ElementViewBuilder { get; set; }

        /// <summary>
        /// Builds and initializes the application.
        /// </summary>
        void BuildApplication();

        /// <summary>
        /// Releases the application.
        /// </summary>
        /// <returns>True for success. False for failure.</returns>
        bool ReleaseApplication();
        
        /// <summary>
        /// Focuses the tabs
        /// </summary>
        void FocusTabs();

        /// <summary>
        /// Enables or disables the Save Menu item.
        /// </summary>
        /// <param name="enable">Boolean to enable or disable the control.</param>
        void EnableDisableSaveMenu(bool enable);

       /// <summary>
        /// Enables or disables the Save Tool bar item.
        /// </summary>
        /// <param name="enable">Boolean to enable or disable the control.</param>
        void EnableDisableSaveToolBarItem(bool enable);

        /// <summary>
        /// Enables or disables the file functionality.
        /// </summary>
        /// <param name="enable">Boolean to enable or disable the control.</param>
        void EnableDisableFileFunctionality(bool enable);
    }
}
