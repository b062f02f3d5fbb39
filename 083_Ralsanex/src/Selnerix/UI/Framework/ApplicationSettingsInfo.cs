using System;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Holds information needed to construct a <see cref="IApplicationSettings"/>.
    /// </summary>
    public class ApplicationSettingsInfo
    {
        /// <summary>
        /// The starting year used in the copyright.
        /// </summary>
        public string CopyrightFrom;
        /// <summary>
        /// The ending year used in the copyright.
        /// </summary>
        public string CopyrightTo;
        /// <summary>
        /// The file system path to the specific applications help.
        /// </summary>
        public string HelpPath;
        /// <summary>
        /// The name of the main specific applications help file.
        /// </summary>
        public string HelpFile;
        /// <summary>
        /// The version of the specific application usually ... Major.Minor.Build.Revision.
        /// </summary>
        public string Version;
        /// <summary>
        /// The filename of the specific application.
        /// </summary>
        public string Filename;
        /// <summary>
        /// The name of the product the specific application belongs to.
        /// </summary>
        public string ProductName;
    }
}
