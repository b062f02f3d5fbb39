namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// What a program tells the host about itself: the registry path under HKLM whose Extensions
    /// key lists its application extensions, and its help file.
    /// </summary>
    public class ApplicationInfo
    {
        public string RegistryPath { get; set; }
        public string HelpFile { get; set; }
    }
}
