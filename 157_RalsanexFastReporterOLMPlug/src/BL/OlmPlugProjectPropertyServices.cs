/*
 * Serves project properties by delegating to the object that OlmProperties.CreateInstance returns.
 * A project settings document initializes OLM settings against a template, while a null document
 * loads defaults. Settings come back as XML, and the modification event is passed through.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.OLMPlug;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.OLMPlug.Classes.UI;

namespace Ralsanex.FastReporter.OlmPlug.BL
{
    public class OlmPlugProjectPropertyServices : IProjectPropertiesServices
    {
        public void InitProjectProperties(XmlDocument projectSettings, 
            System.Globalization.NumberFormatInfo numberFormatInfo)
        {
            var olmSettings = OlmProperties.CreateInstance();
            
            if (projectSettings != null)
            {
                var settingsService = ServiceRepository.ApplicationSetting;
                // With no application settings service, the method returns early and leaves the
                // OLM settings and shared state unchanged.
                if ((object)settingsService == null)
                    return;

                var defaultTemplate = settingsService.GetProjectTemplate(settingsService.FactoryDefaultTemplate);
                // The factory default template is used only when it has a root element; otherwise
                // the OLM object's own factory defaults apply.
                olmSettings.InitOlmSettings(
                    projectSettings,
                    defaultTemplate.DocumentElement != null ? defaultTemplate : olmSettings.FactorydefaultProjectSettings);

                ServiceRepository.OlmSettings.IsFttxView = false;
                OlmCommonViewContextMenu.GetOlmGraphInstance().SetVirtualBdrMenuCheckedState();
                // Reset UseOLMApplicationThresholds to configured value
                ((Dictionary<string, object>)ServiceRepository.HaViewControllerService.SharedApplicationSettings)["UseOLMApplicationThresholds"] 
                    = olmSettings.UseThresholdsFromFile;
            }
            else
            {
                // With no project document, defaults are loaded and the FTTX flag, menu state and
                // shared thresholds setting are not changed.
                olmSettings.InitDefaultOlmSettings();
            }
        }

        public XmlDocument GetProjectProperties()
        {
            return OlmProperties.CreateInstance().GetOlmProperties();
        }

        public event EventHandler ProjectPropertiesUpdated
        {
            // Handlers attach to ProjectPropertiesModified on the object that CreateInstance
            // returns.
            add { OlmProperties.CreateInstance().ProjectPropertiesModified += value; }
            remove { OlmProperties.CreateInstance().ProjectPropertiesModified -= value; }
        }
    }
}
