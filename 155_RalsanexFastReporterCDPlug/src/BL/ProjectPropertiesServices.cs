/*
 * Keeps the CD plug-in's project settings in step with the host. InitProjectProperties loads a
 * factory default template once into a static document shared by every instance, passes the
 * incoming project settings to CDProjectSettings, and clears the recorded threshold changes.
 * GetProjectProperties reads the CD settings back as XML and appends to its root the top-level
 * nodes of a second document.
 */
using System;
using System.Xml;
using Ralsanex.FastReporter.CdPlug.Reference;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using System.Globalization;

namespace Ralsanex.FastReporter.CDPlug.BL
{
    /// <summary>
    /// Implements the project properties services.
    /// </summary>
    internal class ProjectPropertiesServices : IProjectPropertiesServices
    {
        /// <summary>
        /// Static, so one cached template serves every instance. It starts with no root element,
        /// which is how InitProjectProperties tells that the template has not been loaded yet.
        /// </summary>
        static private XmlDocument FactorydefaultProjectSettings { get; set; } = new XmlDocument();

        public event EventHandler ProjectPropertiesUpdated;

        /// <summary>
        /// Inits the project properties.
        /// </summary>
        /// <param name="projectSettings">The project settings.</param>
        /// <param name="numberFormatInfo">The number format information.</param>
        public void InitProjectProperties(XmlDocument projectSettings, System.Globalization.NumberFormatInfo numberFormatInfo)
        {
            var applicationData = ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>();
            // Once a template with a root element has been stored, later calls reuse it and do not
            // ask the application settings again.
            if (FactorydefaultProjectSettings.DocumentElement == null)
            {
					FactorydefaultProjectSettings = applicationData.GetProjectTemplate(applicationData.DefaultProjectTemplate);
            }

            
            CDProjectSettings.InitCdSettings(projectSettings);

           
            // Runs after the new CD settings are applied, so threshold entries recorded for an
            // earlier project are not kept.
            CDProperties.ModifiedThresholds.Clear();
        }

        /// <summary>
        /// Gets the project properties.
        /// </summary>
        /// <returns></returns>
        public XmlDocument GetProjectProperties()
        {
            var pmdProjectSettings = new XmlDocument();
            XmlDocument cdProjectSettings = CDProjectSettings.GetCDProjectProperties();
            // A new XmlDocument has no root element, so the merge returns at its first check and
            // cdProjectSettings comes back as CDProjectSettings built it.
            MergeCdPmdDoc(cdProjectSettings, pmdProjectSettings);
            return cdProjectSettings;
        }

        private void MergeCdPmdDoc(XmlDocument cdPlugDoc, XmlDocument pmdPlugDoc)
        {
            if (pmdPlugDoc.DocumentElement == null)
            {
                return;
            }

            // ImportNode with deep set to true copies each child, with its subtree, into
            // cdPlugDoc's ownership, because nodes from another XmlDocument cannot be appended
            // directly. cdPlugDoc must have a root element whenever pmdPlugDoc has one.
            foreach (XmlNode node in pmdPlugDoc.DocumentElement.ChildNodes)
            {
                cdPlugDoc.DocumentElement.AppendChild(cdPlugDoc.ImportNode(node, true));
            }
        }
    }
}
