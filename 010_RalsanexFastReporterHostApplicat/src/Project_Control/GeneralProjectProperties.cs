/*
 * Holds a project's general settings as a mutable property bag behind IGeneralProjectProperties:
 * descriptive metadata, option pairs of selected and default values, tab indexes, matching rules,
 * ignored expressions and file lists. All members are plain auto-properties except one method,
 * which gets its value from a new ProjectHandler.
 */
#region

using System.Collections.Generic;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.ContractLayer.Enums;

#endregion

namespace Ralsanex.FastReporter.HostApplication.Project_Control;

internal sealed class GeneralProjectProperties : IGeneralProjectProperties
{
    public string Title { get; set; }
    public string Author { get; set; }
    public string Company { get; set; }
    public string Customer { get; set; }
    public string TemplateFile { get; set; }
    public string Distance { get; set; }
    public bool InvertMatchingIdentifierSelectedValue { get; set; }
    public bool InvertMatchingIdentifierDefaultValue { get; set; }
    public bool DisplayProjectTemplateFilenameSelectedValue { get; set; }
    public bool DisplayProjectTemplateFilenameDefaultValue { get; set; }
    /// <summary>
    /// The class stores each SelectedValue and its DefaultValue independently and never copies one
    /// into the other.
    /// </summary>
    public bool AutoRefreshSelectedValue { get; set; }
    public bool AutoRefreshDefaultValue { get; set; }
    public string AutoRefreshPathSelectedValue { get; set; }

    /// <summary>
    /// The result comes from a fresh ProjectHandler on every call, not from the
    /// AutoRefreshPathSelectedValue property. The warning flag is passed straight through.
    /// </summary>
    public string GetAutoRefreshPathSelectedValue(bool displayWarningMessage)
    {
        var projectHandler = new ProjectHandler();
        return projectHandler.GetSelectedFolder(displayWarningMessage);
    }

    public string AutoRefreshPathDefaultValue { get; set; }
    public string AutoRefreshDurationSelectedValue { get; set; }
    public string AutoRefreshDurationDefaultValue { get; set; }
    public bool EcRememberCredentialsSelectedValue { get; set; }
    public bool EcRememberCredentialsDefaultValue { get; set; }
    public string EcUrlSelectedValue { get; set; }
    public string EcUrlPathDefaultValue { get; set; }
    public string EcUsernameSelectedValue { get; set; }
    public string EcUsernameDefaultValue { get; set; }
    public string EcPasswordSelectedValue { get; set; }
    public string EcPasswordDefaultValue { get; set; }
    public bool EcAutoRefreshSelectedValue { get; set; }
    public bool EcAutoRefreshDefaultValue { get; set; }
    public int EcAutoRefreshTimeSelectedValue { get; set; }
    public int EcAutoRefreshTimeDefaultValue { get; set; }
    public int VisibleTabIndex { get; set; }
    public int OptionFormVisibleTabIndex { get; set; }
    /// <summary>
    /// Starts as an empty string, unlike the other string properties, which start as null.
    /// </summary>
    public string TempProjectTemplate { get; set; } = string.Empty;
    public FileMatchingRule MatchingRule { get; set; }
    public FileMatchingRule MatchingRuleDefaultValue { get; set; }
    public List<string> IgnoredExpressions { get; set; } = new();
    /// <summary>
    /// Get-only, so the list instance cannot be replaced. Callers can only change its contents.
    /// </summary>
    public List<string> IgnoredExpressionsDefaultValue { get; } = new();
    /// <summary>
    /// Both dictionaries start empty. Their keys are unique, so Add with an existing key throws.
    /// </summary>
    public Dictionary<string, string> ReadOnlyFilesList { get; set; } = new();
    public Dictionary<string, string> CheckOutFilesList { get; set; } = new();
}
