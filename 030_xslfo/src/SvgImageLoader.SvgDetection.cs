/// <summary>
/// Whether the optional SVG assemblies are loaded (assemblyLoadState: 0 not tried, 2 tried and failed, 1
/// loaded), and whether data is SVG this loader can render.
/// </summary>
partial class SvgImageLoader
{
    private static int assemblyLoadState;

    /// <summary>
    /// True when the data is XML with an svg element and the SVG assemblies could be loaded.
    /// </summary>
    public static bool IsSvgData(byte[] data)
    {
        if (data == null || data.Length == 0)
        {
            return false;
        }
        int length = System.Math.Min(data.Length, 4096);
        string head = System.Text.Encoding.UTF8.GetString(data, 0, length);
        if (head.IndexOf("<svg") < 0)
        {
            return false;
        }
        if (assemblyLoadState == 0)
        {
            LoadAssemblies();
        }
        return assemblyLoadState == 1;
    }
}
