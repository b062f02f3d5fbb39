using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Remoting;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// Configuration File Import.
    /// </summary>
    public class ConfigurationImport : MarshalByRefObject, IConfigurationImport  
    {
        /// <summary>
        /// Null when made through the parameterless constructor. MarshalByRefObject lets callers in
        /// another application domain reach this instance by reference.
        /// </summary>
        IWorkContext m_workContext;
        /// <summary>
        /// Creates an instance of the ConfigurationImport.
        /// </summary>
        /// <param name="workContext">The workcontext.</param>
        public ConfigurationImport(IWorkContext workContext)
        {
            m_workContext = workContext;
        }

        /// <summary>
        /// Creates an instance of the ConfigurationImport without a workcontext.
        /// </summary>
        public ConfigurationImport() : this(null) { }

        /// <summary>
        /// Imports a configuration file; performs no action.
        /// </summary>
        /// <param name="confFileName">The confFileName.</param>
        public void ImportConfiguration(string confFileName)
        {
           
        }
    }
}
