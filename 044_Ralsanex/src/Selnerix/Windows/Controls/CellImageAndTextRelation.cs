/*
 * Lists the three ways a cell's text can be placed relative to its image.
 */
namespace Ralsanex.Selnerix.Windows.Controls
{
    public enum CellImageAndTextRelation
    {
        None = 0,
        TextBeforeImage = 1,
        TextAfterImage = 2,
    }
}
