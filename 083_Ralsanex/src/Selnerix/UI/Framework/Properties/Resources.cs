namespace Ralsanex.Selnerix.UI.Framework.Properties
{
    /// <summary>
    /// The culture the framework's resource lookups use (read and set through ApplicationCulture).
    /// </summary>
    internal class Resources
    {
        internal static global::System.Globalization.CultureInfo Culture { get; set; }
    }
}
