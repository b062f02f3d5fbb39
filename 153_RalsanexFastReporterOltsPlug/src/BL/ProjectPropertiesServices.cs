/*
 * Serves project properties from the OltsProperties instance this object creates: reads return its
 * XML document, the update event forwards subscriptions to its modification event, and
 * initialisation seeds it from the given settings plus a defaults document.
 */
using System.Xml;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.OltsPlug.BL
{
    internal sealed class ProjectPropertiesServices : IProjectPropertiesServices
    {
        public event System.EventHandler ProjectPropertiesUpdated
        {
            add => oltsProperties.ProjectPropertiesModified += value;
            remove => oltsProperties.ProjectPropertiesModified -= value;
        }

        public XmlDocument GetProjectProperties()
        {
            return oltsProperties.GetOltsProperties();
        }

        public void InitProjectProperties(XmlDocument projectSettings, System.Globalization.NumberFormatInfo numberFormatInfo)
        {
            var appSetting = ServiceRepository.ApplicationSetting;
            // Without application settings nothing is initialised, not even from the built-in
            // defaults.
            if (appSetting is null)
                return;

            // The application's factory default template takes priority, and the built-in factory
            // settings are used only when no template comes back.
            var defaultProjectSettings = appSetting.GetProjectTemplate(appSetting.FactoryDefaultTemplate);
            if (defaultProjectSettings is not null)
                oltsProperties.InitOltsSettings(projectSettings, defaultProjectSettings);
            else
                oltsProperties.InitOltsSettings(projectSettings,
                    oltsProperties.FactorydefaultProjectSettings);
        }

        # region "Member Variables"
        private readonly OltsProperties oltsProperties = OltsProperties.CreateInstance();
        # endregion
    }
}
