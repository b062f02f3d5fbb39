/*
 * Assembly-internal handler signature receiving a VisibleRange value instead of an EventArgs.
 */
namespace Ralsanex.Olm.UI.LinkView
{
  internal delegate void VisibleRangeChangeHandler(VisibleRange visibleRange);
}
