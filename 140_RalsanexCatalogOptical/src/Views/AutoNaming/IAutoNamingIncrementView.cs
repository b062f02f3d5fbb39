using System;
using Ralsanex.Catalog.Optical.Model.AutoNaming;

namespace Ralsanex.Catalog.Optical.Views.AutoNaming
{
    /// <summary>
    /// View for editing auto-increment step, start, stop and format of a configuration list.
    /// </summary>
    public interface IAutoNamingIncrementView : IOpticalView, IPresenterFactory
    {
        /// <summary>
        /// Occurs when the step increment changes.
        /// </summary>
        event EventHandler<IncrementEventArg> StepIncrementChanged;

        /// <summary>
        /// Occurs when the start increment changes.
        /// </summary>
        event EventHandler<IncrementEventArg> StartIncrementChanged;

        /// <summary>
        /// Occurs when the stop increment changes.
        /// </summary>
        event EventHandler<IncrementEventArg> StopIncrementChanged;

        /// <summary>
        /// Occurs when the increment format changes.
        /// </summary>
        event EventHandler<IncrementEventArg> IncrementFormatChanged;

        /// <summary>
        /// Occurs when auto increment is changed.
        /// </summary>
        event EventHandler<IncrementEventArg> AutoIncrementChanged;

        /// <summary>
        /// Set the initial configuration list.
        /// </summary>
        /// <param name="configurationList">The initial configuration list.</param>
        void SetConfigurationsList(AutoNamingCustomIDConfigurationList configurationList);

        /// <summary>
        /// Shows an error from validating the increment settings.
        /// </summary>
        void ShowErrorMessage(string errorMessage);

        /// <summary>
        /// Refreshes indentation of the displayed configuration list.
        /// </summary>
        void UpdateDisplayListIndent();
    }
}
