namespace System.Reflection
{
    /// <summary>
    /// Custom attribute indicating an assembly's file version.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    internal sealed class AssemblyFileVersionAttribute : Attribute
    {
        /// <summary>
        /// Holds an assembly version.
        /// </summary>
        private readonly string version;

        /// <summary>
        /// Initializes a new instance of the AssemblyFileVersionAttribute class.
        /// </summary>
        /// <param name="version">Assembly version, specified in the "0.0.0.0" format.</param>
        public AssemblyFileVersionAttribute(string version)
        {
            // The string is stored as given, without checking that it matches the dotted format.
            this.version = version;
        }

        /// <summary>
        /// Gets assembly version.
        /// </summary>
        public string Version
        {
            get
            {
                return this.version;
            }
        }
    }
}
