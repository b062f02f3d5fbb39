using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

using System.Xml;

namespace Ralsanex.Protocol.Design.Report
{
    /// <summary>
    /// Represents a section in the report having one or more subsections.
    /// </summary>
    public class ReportSectionContainer : ReportComposite
    {
        /// <summary>
        /// The title is not added as a component here, so it stays out of the component list until
        /// output is generated.
        /// </summary>
        readonly ReportTitle m_title;

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="title">The title of the report section.</param>
        /// <param name="servicesProvider">The service provider.</param>
        public ReportSectionContainer(string title, ICommonServicesProvider servicesProvider)
            : base("SECTION", servicesProvider)
        {
            m_title = new ReportTitle(title);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The title can be read and set before generation because it is held in its own field
        /// rather than looked up among the components.
        /// </summary>
        public string Title
        {
            get { return m_title.Text; }
            set { m_title.Text = value; }
        }


        #endregion Properties
        
        #region Public Methods

        /// <summary>
        /// Generates the output node.
        /// </summary>
        /// <param name="inputData">The XmlDocument containing all the data from a test result.</param>
        /// <param name="outputDocument">The existing document with template data read into it.</param>
        public override void GenerateOutputNode (XmlDocument inputData, XmlDocument outputDocument)
        {
            // Note the inclusion of the title is setup after the class is constructed, and when the
            // report is setup. It is not done in the constructor.
            AddComponent(m_title);
            // The title is added just before the base writes the children, so it is written along
            // with the subsections.
            base.GenerateOutputNode(inputData, outputDocument);
        }

        /// <summary>
        /// Adds a report section to this container.
        /// </summary>
        /// <param name="section">The section to add.</param>
        /// <returns>The id for the added section.</returns>
        public int AddReportSection (ReportSection section)
        {
            // The returned id is the key that RemoveReportSection(int) accepts.
            return AddComponent(section);            
        }

        /// <summary>
        /// Removes the specified section from this Container.
        /// </summary>
        /// <param name="section">The section to remove.</param>
        public void RemoveReportSection (ReportSection section)
        {
            // This pre-check lets a section that is not in the container return without searching
            // for its key.
            if (m_componentList.ContainsValue(section))
            {
                // The loop must stop after the removal, because enumerating the keys after the
                // dictionary changes would throw.
                foreach(int key in m_componentList.Keys)
                {
                    if(m_componentList[key] is ReportSection)
                    {
                        ReportSection containerSection = (ReportSection)m_componentList[key];
                        // Equals is used, so only the first key whose section compares equal is
                        // removed, even if the same section was added twice.
                        if(containerSection.Equals(section))
                        {
                            m_componentList.Remove(key);
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Removes the section at the specified key.
        /// </summary>
        /// <param name="key">The key where the section to remove can be found.</param>
        public void RemoveReportSection (int key)
        {
            // The type check means this overload never removes a title or any other component
            // type, even when the key exists.
            if (m_componentList.ContainsKey(key) && m_componentList[key] is ReportSection)
            {
                m_componentList.Remove(key);
            }
        }
        #endregion Public Methods
    }
}
