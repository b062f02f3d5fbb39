/*
 * Exposes the shared OTDR properties object as project properties. Subscriptions to the update
 * event go straight to its ProjectPropertiesModified event, reads return its XML, and
 * initialisation loads it from project settings.
 */
using System;
using System.Globalization;
using System.Xml;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.OtdrPlug.BL
{
    public sealed class ProjectPropertiesServices : IProjectPropertiesServices
    {
        private readonly OtdrProperties otdrProperties = OtdrProperties.CreateInstance();

        public event EventHandler ProjectPropertiesUpdated
        {
            add => otdrProperties.ProjectPropertiesModified+=value;
            remove => otdrProperties.ProjectPropertiesModified-=value;
        }

        public XmlDocument GetProjectProperties()
        {
            return otdrProperties.GetOtdrProperties();
        }

        /// <summary>
        /// Does nothing when there are no application settings, and null project settings load the
        /// built-in defaults. Otherwise InitOtdrSettings gets the project settings with the factory
        /// default template from the application settings. If that template is null, it gets the
        /// properties' own factory defaults instead.
        /// </summary>
        public void InitProjectProperties(XmlDocument projectSettings, NumberFormatInfo numberFormatInfo)
        {
            var appSetting = ServiceRepository.ApplicationSetting;
            if (appSetting == null)
                return;

            if (projectSettings == null)
            {
                otdrProperties.InitDefaultOtdrSettings();
                return;
            }

             var factoryDefault = appSetting.GetProjectTemplate(appSetting.FactoryDefaultTemplate);
            if (factoryDefault is not null)
                otdrProperties.InitOtdrSettings(projectSettings, factoryDefault, numberFormatInfo);
            else
                otdrProperties.InitOtdrSettings(projectSettings, otdrProperties.FactoryDefaultProjectSettings, numberFormatInfo);
        }
    }
}
