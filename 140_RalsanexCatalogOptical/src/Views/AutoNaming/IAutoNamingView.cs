using System;
using System.Collections.Generic;
using Ralsanex.Catalog.Optical.Model.AutoNaming;

namespace Ralsanex.Catalog.Optical.Views.AutoNaming
{
    /// <summary>
    /// Defines the interface of the autoNaming view used to displayed the required information.
    /// </summary>
    public interface IAutoNamingView : IOpticalView, IPresenterFactory
    {
        /// <summary>
        /// Occurs when the configuration ascend name.
        /// </summary>
        event EventHandler<NameOrderEventArg> NameOrderChanged;

        /// <summary>
        /// Occurs when the separator selection changed.
        /// </summary>
        event EventHandler<SeparatorEventArg> SeparatorChanged;

        /// <summary>
        /// Occurs when the configurations are changed.
        /// </summary>
        event EventHandler<ConfigurationEventArg> ConfigurationChanged;

        /// <summary>
        /// Occurs when a configuration inclusion to filename generation changed.
        /// </summary>
        event EventHandler<FileNameGenerationEventArg> IncludeInFileNameGenerationChanged;

        /// <summary>
        /// Occurs when a value has changed for a given configuration.
        /// </summary>
        event EventHandler<ValueChangedEventArg> ValueChanged;

        /// <summary>
        /// Occurs when a configuration name has changed.
        /// </summary>
        event EventHandler<NameChangedEventArg> NameChanged;

        /// <summary>
        /// Occurs when an increment for a given configuration has changed.
        /// </summary>
        event EventHandler<IncrementChangedEventArg> IncrementChanged;

        /// <summary>
        /// Raised when the user asks to increment the name; EnableIncrementButton controls whether
        /// the request can be made.
        /// </summary>
        event EventHandler<EventArgs> IncrementRequested;

        /// <summary>
        /// Raised when the user asks to clear the naming values.
        /// </summary>
        event EventHandler<EventArgs> ClearRequested;

        /// <summary>
        /// Raised when the user asks to restore the default naming configuration.
        /// </summary>
        event EventHandler<EventArgs> RevertToDefaultRequested;

        /// <summary>
        /// Holds the file name preview built from the current configuration.
        /// </summary>
        string PreviewText { get; set; }

        bool EnableIncrementButton { get; set; }

        /// <summary>
        /// Sets the list of separators
        /// </summary>
        /// <param name="separators">A list of displayable separators</param>
        void SetSeparators(IEnumerable<AutoNamingSeparatorItem> separators);

        /// <summary>
        /// Changes the current selected separator.
        /// </summary>
        /// <param name="currentSeparator">The separator to select.</param>
        void ChangeSeparator(AutoNamingSeparatorItem currentSeparator);

        /// <summary>
        /// Sets the configurations to display in the view.
        /// </summary>
        /// <param name="configurationLists">A list of configuration lists.</param>
        void SetConfigurations(List<AutoNamingCustomIDConfigurationList> configurationLists);

        /// <summary>
        /// Changes the current displayed configuration.
        /// </summary>
        /// <param name="configuration">The new configuration to display.</param>
        /// <param name="forceCompleteRefresh">Specifies whether the values need to be forced as a new value if it exist.</param>
        void ChangeConfiguration(AutoNamingCustomIDConfigurationList configuration, bool forceCompleteRefresh);

        /// <summary>
        /// Shows an error message to the user.
        /// </summary>
        void ShowErrorMessage(string message);

        /// <summary>
        /// Shows a warning that does not stop the operation.
        /// </summary>
        void ShowWarningMessage(string message);

        /// <summary>
        /// The callback receives the updated configuration only when the increment dialog succeeds.
        /// </summary>
        void ShowIncrementDialog(AutoNamingCustomIDConfigurationList configuration, Action<AutoNamingCustomIDConfigurationList> onIncrementSucces);
    }
}
