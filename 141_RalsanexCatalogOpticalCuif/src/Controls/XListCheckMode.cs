/*
 * Selection marker styles for list items: none, checkboxes or radio buttons.
 */
namespace Ralsanex.Catalog.Optical.Cuif.Controls
{
    public enum XListCheckMode
    {
        None,
        Check,
        Radio,
        RadioSelect
    }
}
