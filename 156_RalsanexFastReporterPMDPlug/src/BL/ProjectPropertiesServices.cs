/*
 * Gives the host access to the PMD project settings held by PmdProjectSettings.
 * InitProjectProperties applies a project's settings and clears pending threshold changes, and
 * GetProjectProperties returns the current ones. Subscriptions to the update event are forwarded
 * to the settings class. A static factory-default template is loaded from the application settings
 * on the first initialization.
 */
using System;
using System.Globalization;
using System.Xml;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer.Model_View_Controller;
using Ralsanex.FastReporter.Contracts.Interfaces;


namespace Ralsanex.FastReporter.PMDPlug.BL
{
    /// <summary>
    /// IProjectPropertiesServices implementation of FS PMD.
    /// </summary>
    internal class ProjectPropertiesServices : IProjectPropertiesServices
    {
        #region ProjectPropertiesUpdated
        /// <summary>
        /// Handlers are attached to the static PmdProjectSettings event, so they are shared by all
        /// instances and stay subscribed until removed.
        /// </summary>
        public event EventHandler ProjectPropertiesUpdated
        {
            add { PmdProjectSettings.ProjectPropertiesModified += value; }
            remove { PmdProjectSettings.ProjectPropertiesModified -= value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Starts with an empty document whose DocumentElement is null, which InitProjectProperties
        /// reads as the template not yet being loaded.
        /// </summary>
        static ProjectPropertiesServices()
        {
            FactorydefaultProjectSettings = new XmlDocument();
        }
        #endregion

        #region IProjectPropertiesServices Implementation
        /// <summary>
        /// Update PMD setting in the existing project
        /// </summary>
        /// <param name="projectSettings">settings to be applied.</param>
        /// <param name="numberFormatInfo"> number Format Information</param>
        public void InitProjectProperties(XmlDocument projectSettings, NumberFormatInfo numberFormatInfo)
        {
            IApplicationSetting applicationSetting = ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>();
            // The template is loaded once; because the property is static, later calls and other
            // instances reuse it.
            if (FactorydefaultProjectSettings.DocumentElement == null)
            {
                FactorydefaultProjectSettings = applicationSetting.GetProjectTemplate(applicationSetting.DefaultProjectTemplate);
            }

            PmdProjectSettings.InitPmdSettings(projectSettings);
            // Modified thresholds are cleared after the new settings are applied, so edits from
            // the previous project do not carry over.
            PmdProperties.ModifiedThresholds.Clear();
        }

        #endregion

        #region PMD Properties
        /// <summary>
        /// Returns the copy of project settings.
        /// </summary>
        /// <returns>a copy of current settings.</returns>
        public XmlDocument GetProjectProperties()
        {
            return PmdProjectSettings.GetPmdProjectProperties();
        }


        public static XmlDocument FactorydefaultProjectSettings { get; set; }

        #endregion
    }
}
