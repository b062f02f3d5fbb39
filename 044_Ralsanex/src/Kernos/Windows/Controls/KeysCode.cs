namespace Ralsanex.Kernos.Windows.Controls
{
    public enum KeysCode
    {
        Right = 39,
        D0 = 48,
        D1 = 49,
        D2 = 50,
        D3 = 51,
        D4 = 52,
        D5 = 53,
        D6 = 54,
        D7 = 55,
        D8 = 56,
        D9 = 57,
        Plus = 107,
        Minus = 109,
        Decimal = 110,
        OEMPERIOD = 190,
        OEMQUESTION = 191
    }
}
