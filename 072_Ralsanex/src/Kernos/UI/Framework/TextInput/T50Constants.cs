/*
 * Shared constants: the special-character code range 0x2400–0x241F, whose first code is the
 * display null char, the space and backspace codes, and the T50 font name.
 */
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    class T50Constants
    {
        public const int SpecialCharOffsetMin = 0x2400;
        public const int SpecialCharOffsetMax = 0x241F;
        public const int DisplayNullChar      = 0x2400;
        public const int ActualSpaceChar      =     32;

        public const int ActualBackSpaceChar = 8;

        public const string T50FontName = "RalsanexT50";
    }
}
