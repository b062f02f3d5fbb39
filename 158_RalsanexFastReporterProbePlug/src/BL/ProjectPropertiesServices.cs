namespace Ralsanex.FastReporter.ProbePlug.BL
{
    using System;
    using System.Globalization;
    using System.Xml;
    using ContractLayer;

    internal sealed class ProjectPropertiesServices : IProjectPropertiesServices
    {
        #region Events

        /// <summary>
        /// Occurs when project properties updated.
        /// </summary>
        public event EventHandler ProjectPropertiesUpdated;
        #endregion

        #region Implemented Interface Mthods

        #region IProjectPropertiesServices
        /// <summary>
        /// Nothing is stored from the project settings, and GetProjectProperties always returns
        /// null.
        /// </summary>
        public void InitProjectProperties(XmlDocument projectSettings, NumberFormatInfo numberFormatInfo)
        {
        }

        /// <summary>
        /// Method to get the project properties.
        /// </summary>
        /// <returns>XmlDocument object of project properties.</returns>
        public XmlDocument GetProjectProperties()
        {
            return null;
        }
        #endregion

        #endregion
    }
}
