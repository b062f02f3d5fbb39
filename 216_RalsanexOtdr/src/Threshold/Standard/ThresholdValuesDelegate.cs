/*
 * Callback signature that takes a ThresholdValueCollection and returns nothing.
 */
namespace Ralsanex.Otdr.Threshold.Standard
{
    public delegate void ThresholdValuesDelegate(ThresholdValueCollection values);
}
