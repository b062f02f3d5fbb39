using System;
using System.Globalization;
using System.Xml;

using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.iOLM.Classes;

namespace Ralsanex.FastReporter.OlmPlug.BL;

/// <summary>
/// Class managing project properties
/// </summary>
public sealed class ProjectPropertiesServices : IProjectPropertiesServices
{
    #region Events
    /// <summary>
    /// Project properties changed
    /// </summary>
    public event EventHandler ProjectPropertiesUpdated
    {
        // Handlers are attached to the OlmProperties returned by CreateInstance, so unsubscribing
        // only works if that call yields the same object each time.
        add
        {
            OlmProperties.CreateInstance().ProjectPropertiesModified += value;
        }
        remove
        {
            OlmProperties.CreateInstance().ProjectPropertiesModified -= value;
        }
    }

    #endregion

    #region Public Members
    /// <summary>
    /// Initialize project properties; default settings are applied
    /// when no saved project settings are given.
    /// </summary>
    /// <param name="projectSettings">Saved project settings, stored(in Xml) and restored from FastReporter settings</param>
    /// <param name="numberFormatInfo">Number format information which is currently stored only for certain plugs</param>
    public void InitProjectProperties(XmlDocument? projectSettings, NumberFormatInfo numberFormatInfo)
    {
        OlmProperties olmProperties = OlmProperties.CreateInstance();
        // Saved settings are not applied here; only a null document triggers the defaults, and the
        // number format is not used.
        if (projectSettings == null)
        {
            // Default settings
            olmProperties.InitDefaultOlmSettings();
        }
    }
    
    /// <summary>
    /// Get project settings, which are stored along other FastReporter settings 
    /// </summary>
    /// <returns></returns>
    public XmlDocument GetProjectProperties()
    {
        // Returns the same OlmProperties XML that is stored with the other FastReporter settings.
        return OlmProperties.CreateInstance().GetOlmProperties();
    }
    #endregion

}
