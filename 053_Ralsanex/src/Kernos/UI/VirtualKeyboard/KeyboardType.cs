namespace Ralsanex.Kernos.UI.VirtualKeyboard
{
    /// <summary>
    /// Kind of keyboard the dialog shows; the numeric values are explicit, so keep them fixed.
    /// </summary>
    public enum KeyboardType
    {
        FullKeyboard = 0,
        MacAddress = 1,
        IpAddress = 2,
        BinaryValue = 3,
        HexadecimalValue = 4,
        IntegerValue = 5,
        FloatValue = 6,
        ExponentialValue = 7,
        TimeValues = 8,
        // Free text: the dialog's limits are character counts (MinCharCount, MaxCharCount).
        TextValue = 9,
    }
}
