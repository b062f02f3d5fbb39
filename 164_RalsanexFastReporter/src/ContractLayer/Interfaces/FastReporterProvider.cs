/*
 * Declares, across two namespaces, the project settings contract and the delegate types for
 * application setting change events. IProjectSettings exposes the EC auto refresh switch and time,
 * with an event for each change. It also exposes the current file matching rule, the ignored
 * expressions, and a call that shows the project properties.
 */
using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;

namespace Ralsanex.FastReporter.ContractLayer.Interfaces
{
    public interface IProjectSettings
    {
        event ECAutoRefreshEnableChangedEventHandler ECAutoRefreshEnableChanged;
        event ECAutoRefreshTimeChangedEventHandler ECAutoRefreshTimeChanged;

        bool ECAutoRefreshEnable { get; set; }
        int ECAutoRefreshTime { get; set; }

        /// <summary>
        /// Read-only here, so the rule is changed somewhere other than through this interface.
        /// </summary>
        FileMatchingRule CurrentFileMatchingRule { get; }
        List<string> IgnoredExpressions { get; }

        void ShowProjectProperties();
    }
}

namespace Ralsanex.FastReporter.ContractLayer.ApplicationSettingEventArgs
{
    public delegate void AutoRefreshHandlerChangedEventHandler(object sender, AutoRefreshEventArgs e);


    public delegate void SelectedTimeFormatChangedEventHandler(object sender, SelectedTimeFormatChangedEventArgs e);
    public delegate void SelectedDistanceUnitChangedEventHandler(object sender, SelectedDistanceUnitChangedEventArgs e);

    public delegate void ShowVisualClueChangedEventHandler(object sender, ShowVisualClueChangedEventArgs e);

    public delegate void ShowTimeDifferenceChangedEventHandler(object sender, ShowTimeDifferenceChangedEventArgs e);
    /// <summary>
    /// Unlike the other delegates here, its arguments are a MatchingEventArgs.
    /// </summary>
    public delegate void FileMatchingIdentifiersChangedEventHandler(object sender, MatchingEventArgs e);
}
