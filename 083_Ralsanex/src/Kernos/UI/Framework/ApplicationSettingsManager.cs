using System.IO;
using System.Reflection;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// The application's settings as the host knows them: the help file from the application
    /// info, and the name, file and version of the program that started.
    /// </summary>
    public class ApplicationSettingsManager : IApplicationSettingsManager
    {
        private readonly ApplicationSettingsInfo m_settings = new ApplicationSettingsInfo();

        public ApplicationSettingsManager(IWorkContext workContext, ApplicationInfo appInfo)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            Guard.ThrowIfParamNull(appInfo, "appInfo");
            m_settings.HelpFile = appInfo.HelpFile;
            m_settings.HelpPath = string.IsNullOrEmpty(appInfo.HelpFile) ? string.Empty : Path.GetDirectoryName(appInfo.HelpFile);
            Assembly program = Assembly.GetEntryAssembly();
            if (program != null)
            {
                AssemblyName name = program.GetName();
                m_settings.ProductName = name.Name;
                m_settings.Version = name.Version.ToString();
                m_settings.Filename = program.Location;
            }
        }

        public ApplicationSettingsInfo Settings
        {
            get { return m_settings; }
        }
    }
}
