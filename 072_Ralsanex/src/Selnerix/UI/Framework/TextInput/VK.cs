namespace Ralsanex.Selnerix.UI.Framework.TextInput
{
    /// <summary>
    /// Windows virtual-key codes a keypad button sends; VK_NONE sends nothing.
    /// </summary>
    public enum VK : ushort
    {
        VK_NONE = 0x00,
        VK_BACK = 0x08,
        VK_LEFT = 0x25,
        VK_UP = 0x26,
        VK_RIGHT = 0x27,
        VK_DOWN = 0x28,
        VK_DELETE = 0x2E,
        VK_0 = 0x30,
        VK_1 = 0x31,
        VK_2 = 0x32,
        VK_3 = 0x33,
        VK_4 = 0x34,
        VK_5 = 0x35,
        VK_6 = 0x36,
        VK_7 = 0x37,
        VK_8 = 0x38,
        VK_9 = 0x39,
        VK_A = 0x41,
        VK_B = 0x42,
        VK_C = 0x43,
        VK_D = 0x44,
        VK_E = 0x45,
        VK_F = 0x46,
        VK_ADD = 0x6B,
        VK_DECIMAL = 0x6E
    }
}
