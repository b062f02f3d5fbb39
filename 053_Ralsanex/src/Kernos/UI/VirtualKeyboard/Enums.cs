/*
 * Enumerations that pick the dialog VirtualKeyboard opens (KeyboardType), the mode a numeric
 * dialog runs in (NumKeyboardType), and the letter layout of the full keyboard.
 */
namespace Ralsanex.Kernos.UI.VirtualKeyboard
{
    public enum NumKeyboardType
    {
        IntegerNumbers,
        FloatNumbers,
        HexadecimalValues,
        IPAddress,
        MacAddress,
        ExponentialValues,
        BinaryNumber,
        OctalNumber,
        TimeValues,
    }

    public enum KeyboardType
    {
        // keyboards
        FullKeyboard,
        MacAddress,
        IpAddress,

        // masked edit boxes
        BinaryValue,
        HexadecimalValue,
        IntegerValue,
        FloatValue,
        ExponentialValue,
        TimeValues,
    }

    /// <summary>
    /// Only AZERTY gets its own dialog class.
    /// </summary>
    public enum FullKeyboardLayout
    {
        QWERTY,
        AZERTY,
        ABCDEF,
    }
}
