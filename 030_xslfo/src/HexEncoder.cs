/// <summary>
/// Formats a value as an upper-case hex word, high byte first and then the low byte, each padded to
/// two digits; 0x1A05 gives "1A05" and 5 gives "0005".
/// </summary>
internal class HexEncoder {
    public static string ToHexWord(int value) {
        System.Text.StringBuilder hex = new System.Text.StringBuilder();
        int low = value & 255;
        int high = value >> 8;
        hex.Append(System.Convert.ToString(high, 16));
        if (hex.Length < 2) {
            hex.Insert(0, "0");
        }
        string lowHex = System.Convert.ToString(low, 16);
        if (lowHex.Length < 2) {
            hex.Append("0");
        }
        hex.Append(lowHex);
        return hex.ToString().ToUpper();
    }
    public HexEncoder() {
    }
}
