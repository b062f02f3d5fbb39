using System.Reflection;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Represents a "loadable" component.
    /// </summary>
    public sealed class Component
    {
        /// <summary>
        /// Component folder name.
        /// </summary>
        private string folderName;

        /// <summary>
        /// Initializes a new instance of the <see cref="Component"/> class.
        /// </summary>
        /// <param name="entryAssembly">The entry assembly.</param>
        /// <param name="assembly">The assembly.</param>
        /// <param name="componentName">Name of the component.</param>
        /// <param name="registration">The registration object.</param>
        internal Component(Assembly entryAssembly, Assembly assembly, string componentName, IComponentRegistration registration)
        {
            // EntryAssembly is the host's assembly; Assembly is the one holding the registration
            // type and its embedded settings.
            this.EntryAssembly = entryAssembly;
            this.Assembly = assembly;
            this.Name = componentName;
            this.Registration = registration;
            // Embedded defaults load first; this can be null if reading them fails, and
            // LoadUserSettings replaces a null with an empty set.
            this.Settings = ComponentSettingsFactory.CreateFromEmbeddedSettings(this);
            // The file name is derived from the component name, e.g. "Acme.Tools" gives
            // "Acme.Tools.settings".
            this.SettingsFileName = componentName + ".settings";
            this.Registered = false;
            // -1 means not registered; the loader assigns increasing indexes from zero.
            this.RegistrationIndex = -1;
        }

        /// <summary>
        /// Gets the entry assembly.
        /// </summary>
        public Assembly EntryAssembly { get; private set; }

        /// <summary>
        /// Gets the owning component assembly.
        /// </summary>
        public Assembly Assembly { get; private set; }

        /// <summary>
        /// Gets the component name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the component registration object.
        /// </summary>
        public IComponentRegistration Registration { get; private set; }

        /// <summary>
        /// Gets user settings.
        /// </summary>
        public ComponentSettings Settings { get; internal set; }

        /// <summary>
        /// Gets or sets settings file name. Default value is 'componentName'.settings.
        /// </summary>
        public string SettingsFileName { get; set; }

        /// <summary>
        /// Gets the system process suffix.
        /// </summary>
        public string Spsn { get; internal set; }

        /// <summary>
        /// <para>Gets or sets the folder name used to store user settings.</para>
        /// <para>If not set, it's set to the loader SPSN value (<c>ComponentLoader.Spsn</c>).</para>
        /// </summary>
        public string FolderName
        {
            // A null or empty folder name falls back to Spsn, so components share the loader's
            // folder unless one is given.
            get { return string.IsNullOrEmpty(this.folderName) ? this.Spsn : this.folderName; }
            internal set { this.folderName = value; }
        }

        /// <summary>
        /// Gets a value indicating if the component has already been registered.
        /// </summary>
        public bool Registered { get; internal set; }

        /// <summary>
        /// Registration index.
        /// </summary>
        public int RegistrationIndex { get; internal set; }
    }
}
