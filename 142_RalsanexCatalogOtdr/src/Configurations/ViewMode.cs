/*
 * Three view layouts; Standard comes first, so it is the default value.
 */
namespace Ralsanex.Catalog.Otdr.Configurations
{
    public enum ViewMode
    {
        Standard,
        FullScreen,
        Condensed
    }
}
